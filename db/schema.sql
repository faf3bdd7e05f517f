-- Database schema of the CDR Use-application fee module (SQLite).
-- Keys are integers above 1 (1 means "none"); money columns are DECIMAL.

CREATE TABLE application_types (
    application_type_key INTEGER PRIMARY KEY,
    code TEXT NOT NULL,
    description TEXT NOT NULL DEFAULT '',
    has_resp_account_holder INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE applications (
    application_key INTEGER PRIMARY KEY,
    application_number TEXT NOT NULL UNIQUE,
    application_type_key INTEGER NOT NULL REFERENCES application_types (application_type_key),
    status_code TEXT NOT NULL DEFAULT ''
);

CREATE TABLE contacts (
    contact_key INTEGER PRIMARY KEY,
    first_name TEXT NOT NULL DEFAULT '',
    middle_name TEXT NOT NULL DEFAULT '',
    last_name TEXT NOT NULL DEFAULT '',
    address_line1 TEXT NOT NULL DEFAULT '',
    address_line2 TEXT NOT NULL DEFAULT '',
    city TEXT NOT NULL DEFAULT '',
    state TEXT NOT NULL DEFAULT '',
    postal_code TEXT NOT NULL DEFAULT ''
);

CREATE TABLE applicants (
    applicant_key INTEGER PRIMARY KEY,
    application_key INTEGER NOT NULL REFERENCES applications (application_key),
    contact_key INTEGER NOT NULL REFERENCES contacts (contact_key),
    is_primary INTEGER NOT NULL DEFAULT 0,
    is_resp_account_holder INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE fee_groups (
    fee_group_key INTEGER PRIMARY KEY,
    code TEXT NOT NULL UNIQUE,
    description TEXT NOT NULL DEFAULT ''
);

CREATE TABLE fee_types (
    fee_type_key INTEGER PRIMARY KEY,
    application_type_key INTEGER NOT NULL REFERENCES application_types (application_type_key),
    fee_group_key INTEGER NULL REFERENCES fee_groups (fee_group_key),
    description TEXT NOT NULL DEFAULT '',
    code TEXT NOT NULL DEFAULT '',
    value DECIMAL NOT NULL DEFAULT 0,
    is_waivable INTEGER NOT NULL DEFAULT 0,
    is_refundable INTEGER NOT NULL DEFAULT 0,
    is_at_cost INTEGER NOT NULL DEFAULT 0,
    budget_number TEXT NULL,
    use_minimum INTEGER NOT NULL DEFAULT 0,
    minimum_amount DECIMAL NOT NULL DEFAULT 0,
    use_maximum INTEGER NOT NULL DEFAULT 0,
    maximum_amount DECIMAL NOT NULL DEFAULT 0
);

CREATE TABLE fees (
    fee_key INTEGER PRIMARY KEY,
    application_key INTEGER NOT NULL REFERENCES applications (application_key),
    fee_type_key INTEGER NOT NULL REFERENCES fee_types (fee_type_key),
    parent_fee_key INTEGER NULL REFERENCES fees (fee_key),
    description TEXT NOT NULL DEFAULT '',
    code TEXT NOT NULL DEFAULT '',
    quantity DECIMAL NOT NULL DEFAULT 1,
    value DECIMAL NOT NULL DEFAULT 0,
    amount DECIMAL NOT NULL DEFAULT 0,
    status INTEGER NOT NULL DEFAULT 1,
    is_waived INTEGER NOT NULL DEFAULT 0,
    is_hidden INTEGER NOT NULL DEFAULT 0,
    is_lien INTEGER NOT NULL DEFAULT 0,
    comments TEXT NOT NULL DEFAULT ''
);

CREATE TABLE payments (
    payment_key INTEGER PRIMARY KEY,
    application_key INTEGER NOT NULL REFERENCES applications (application_key),
    contact_key INTEGER NOT NULL REFERENCES contacts (contact_key),
    method INTEGER NOT NULL,
    amount DECIMAL NOT NULL DEFAULT 0,
    amount_confirmed DECIMAL NOT NULL DEFAULT 0,
    received_date TEXT NOT NULL DEFAULT '',
    payment_date TEXT NULL,
    status TEXT NOT NULL DEFAULT '',
    check_bank TEXT NOT NULL DEFAULT '',
    check_id TEXT NOT NULL DEFAULT '',
    check_name TEXT NOT NULL DEFAULT '',
    check_number TEXT NOT NULL DEFAULT '',
    card_type TEXT NOT NULL DEFAULT '',
    card_authorization TEXT NOT NULL DEFAULT '',
    card_bank TEXT NOT NULL DEFAULT '',
    card_name TEXT NOT NULL DEFAULT '',
    expire_date TEXT NOT NULL DEFAULT '',
    comments TEXT NOT NULL DEFAULT ''
);

CREATE TABLE payment_lines (
    payment_line_key INTEGER PRIMARY KEY,
    payment_key INTEGER NOT NULL REFERENCES payments (payment_key),
    fee_key INTEGER NOT NULL REFERENCES fees (fee_key),
    amount DECIMAL NOT NULL DEFAULT 0
);

CREATE TABLE fee_transactions (
    fee_transaction_key INTEGER PRIMARY KEY,
    application_key INTEGER NOT NULL REFERENCES applications (application_key),
    transaction_type TEXT NOT NULL,
    amount DECIMAL NOT NULL DEFAULT 0,
    fee_key INTEGER NULL REFERENCES fees (fee_key),
    payment_key INTEGER NULL REFERENCES payments (payment_key),
    related_application_key INTEGER NULL REFERENCES applications (application_key),
    adjustment_reason TEXT NOT NULL DEFAULT '',
    authorization TEXT NOT NULL DEFAULT '',
    comments TEXT NOT NULL DEFAULT '',
    budget_number TEXT NOT NULL DEFAULT '',
    supervisor TEXT NOT NULL DEFAULT '',
    supervisor_comments TEXT NOT NULL DEFAULT '',
    user_name TEXT NOT NULL DEFAULT '',
    created TEXT NOT NULL DEFAULT ''
);

CREATE TABLE refund_transactions (
    refund_transaction_number INTEGER PRIMARY KEY,
    application_key INTEGER NOT NULL REFERENCES applications (application_key),
    contact_key INTEGER NOT NULL REFERENCES contacts (contact_key),
    amount DECIMAL NOT NULL DEFAULT 0,
    transaction_date TEXT NOT NULL DEFAULT ''
);

CREATE TABLE users (
    user_name TEXT PRIMARY KEY,
    password_hash TEXT NOT NULL,
    is_supervisor INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE rights (
    user_name TEXT NOT NULL,
    path TEXT NOT NULL
);

CREATE TABLE settings (
    name TEXT PRIMARY KEY,
    value TEXT NOT NULL DEFAULT ''
);
