-- Stand-in for the records the rest of the CDR system would have created (applications, contacts,
-- applicants, fee groups and types, fees, payments, users, rights, settings): sample data only.
--
-- Applications (key: number, type, what it is for):
--   2: U-1002 BLDG  void / confirm: awaiting payments 2 cash 150, 3 check 125, 4 credit 100,
--                   5 debit 75 (25 confirmed), 6 cash misc 50, with lines to fees 2, 3, 4 (all unpaid);
--                   also create fee (the clerk may waive on BLDG).
--   3: U-1003 BLDG  refund fee: fee 7 refundable, paid 100; fee 8 non-refundable, paid 50;
--                   fee 9 paid 100 with discount detail fee 10 (-20): only 80 refundable.
--   4: U-1004 BLDG  refund / transfer overpayment: paid payment 8 of 150 for fee 11 (100): overpayment 50;
--                   applicants 4 (primary, Robert A Brown) and 5 (responsible account holder, Linda Green).
--   5: U-1005 EVNT  reverse: paid payments 9 (150 for fee 12, no overpayment) and 10 (100 for fee 13 of 80:
--                   overpayment 20).
--   6: U-1006 EVNT  transfer target (no overpayment, unpaid fee 14); create fee without the right to waive.
--   7: U-1007 BLDG  clear deposits: deposit fees 15 (paid 500) and 16 (paid 200), fee 17 paid 100 (status APPR).
--   8: U-1008 EVNT  recalculate: unpaid fees 18 (2 x 45 = 90, type now 60: 120), 19 (1 x 20, type now 30 with
--                   minimum 50: 50), 20 (6 x 35 = 210, type now 40 with maximum 200: 200); fee 21 paid.
-- Users: super / super123 (supervisor), clerk / clerk123 (the current user).

INSERT INTO settings (name, value) VALUES ('CurrentUser', 'clerk');
INSERT INTO settings (name, value) VALUES ('RefundFeeRequiresApproval', '1');
INSERT INTO settings (name, value) VALUES ('RefundOverpaymentsRequiresApproval', '0');

INSERT INTO users (user_name, password_hash, is_supervisor) VALUES
    ('super', '4e4c56e4a15f89f05c2f4c72613da2a18c9665d4f0d6acce16415eb06f9be776', 1),
    ('clerk', 'a3630b8b8f6c82d33b0695f77f915e69ed7b0c5214062f8b870219845e069d30', 0);

-- The clerk may waive fees of BLDG applications (both paths needed), not of EVNT ones; nobody may hide fees.
INSERT INTO rights (user_name, path) VALUES
    ('clerk', 'CDR/Use/Application Types/BLDG/Application/View Application/View Fees/Waive Fees'),
    ('clerk', 'CDR/Use/Status Codes/Application/View Application/View Fees/Waive Fees/Status/OPEN');

INSERT INTO application_types (application_type_key, code, description, has_resp_account_holder) VALUES
    (2, 'BLDG', 'Building Use', 1),
    (3, 'EVNT', 'Special Event', 0);

INSERT INTO applications (application_key, application_number, application_type_key, status_code) VALUES
    (2, 'U-1002', 2, 'OPEN'),
    (3, 'U-1003', 2, 'OPEN'),
    (4, 'U-1004', 2, 'OPEN'),
    (5, 'U-1005', 3, 'OPEN'),
    (6, 'U-1006', 3, 'OPEN'),
    (7, 'U-1007', 2, 'APPR'),
    (8, 'U-1008', 3, 'OPEN');

INSERT INTO contacts (contact_key, first_name, middle_name, last_name, address_line1, address_line2, city, state, postal_code) VALUES
    (2, 'John', 'Q', 'Smith', '12 Main St', 'Apt 4', 'Springfield', 'IL', '62701'),
    (3, 'Mary', '', 'Jones', '45 Oak Ave', '', 'Shelbyville', 'IL', '62565'),
    (4, 'Robert', 'A', 'Brown', '7 Elm St', '', 'Capital City', 'IL', '62702'),
    (5, 'Linda', '', 'Green', 'PO Box 99', 'Suite 200', 'Ogdenville', 'IL', '62999'),
    (6, 'Peter', 'P', 'White', '3 Lake Rd', '', 'North Haverbrook', 'IL', '62888'),
    (7, 'Susan', '', 'Gray', '88 Pine St', '', 'Springfield', 'IL', '62704');

INSERT INTO applicants (applicant_key, application_key, contact_key, is_primary, is_resp_account_holder) VALUES
    (2, 2, 2, 1, 0),
    (3, 3, 7, 1, 0),
    (4, 4, 4, 1, 0),
    (5, 4, 5, 0, 1),
    (6, 5, 6, 1, 0),
    (7, 6, 3, 1, 0),
    (8, 7, 6, 1, 0),
    (9, 8, 3, 1, 0);

INSERT INTO fee_groups (fee_group_key, code, description) VALUES
    (2, 'BLD', 'Building fees'),
    (3, 'EVT', 'Event fees'),
    (4, 'DEP', 'Deposits');

-- fee types: BLDG (2) and EVNT (3); 8 has a minimum, 10 a maximum, 11 a minimum; 4 and 9 are waivable.
INSERT INTO fee_types (fee_type_key, application_type_key, fee_group_key, description, code, value, is_waivable,
    is_refundable, is_at_cost, budget_number, use_minimum, minimum_amount, use_maximum, maximum_amount) VALUES
    (2, 2, 2, 'Building Permit', 'BP', 100.00, 0, 1, 0, '10-4410', 0, 0, 0, 0),
    (3, 2, 2, 'Plan Review', 'PR', 50.00, 0, 0, 0, '10-4420', 0, 0, 0, 0),
    (4, 2, 2, 'Inspection', 'INS', 75.00, 1, 1, 0, NULL, 0, 0, 0, 0),
    (5, 2, 2, 'Discount', 'DISC', -20.00, 0, 0, 0, '10-4490', 0, 0, 0, 0),
    (6, 2, 4, 'Damage Deposit', 'DD', 500.00, 0, 1, 1, '20-1000', 0, 0, 0, 0),
    (7, 2, 4, 'Cleaning Deposit', 'CD', 200.00, 0, 1, 1, '20-1010', 0, 0, 0, 0),
    (8, 2, 2, 'Sign Permit', 'SP', 12.50, 0, 1, 0, '10-4430', 1, 25.00, 0, 0),
    (9, 3, 3, 'Event Permit', 'EP', 150.00, 1, 1, 0, '30-5100', 0, 0, 0, 0),
    (10, 3, 3, 'Street Closure', 'SC', 40.00, 0, 1, 0, '30-5110', 0, 0, 1, 200.00),
    (11, 3, 3, 'Noise Variance', 'NV', 30.00, 0, 0, 0, '30-5120', 1, 50.00, 0, 0),
    (12, 3, 3, 'Security Fee', 'SEC', 60.00, 0, 1, 0, '30-5130', 0, 0, 0, 0);

INSERT INTO fees (fee_key, application_key, fee_type_key, parent_fee_key, description, code, quantity, value, amount) VALUES
    (2, 2, 2, NULL, 'Building Permit', 'BP', 1, 100.00, 100.00),
    (3, 2, 3, NULL, 'Plan Review', 'PR', 1, 50.00, 50.00),
    (4, 2, 4, NULL, 'Inspection', 'INS', 1, 75.00, 75.00),
    (7, 3, 2, NULL, 'Building Permit', 'BP', 1, 100.00, 100.00),
    (8, 3, 3, NULL, 'Plan Review', 'PR', 1, 50.00, 50.00),
    (9, 3, 4, NULL, 'Inspection', 'INS', 1, 100.00, 100.00),
    (10, 3, 5, 9, 'Discount', 'DISC', 1, -20.00, -20.00),
    (11, 4, 2, NULL, 'Building Permit', 'BP', 1, 100.00, 100.00),
    (12, 5, 9, NULL, 'Event Permit', 'EP', 1, 150.00, 150.00),
    (13, 5, 10, NULL, 'Street Closure', 'SC', 2, 40.00, 80.00),
    (14, 6, 9, NULL, 'Event Permit', 'EP', 1, 150.00, 150.00),
    (15, 7, 6, NULL, 'Damage Deposit', 'DD', 1, 500.00, 500.00),
    (16, 7, 7, NULL, 'Cleaning Deposit', 'CD', 1, 200.00, 200.00),
    (17, 7, 2, NULL, 'Building Permit', 'BP', 1, 100.00, 100.00),
    (18, 8, 12, NULL, 'Security Fee', 'SEC', 2, 45.00, 90.00),
    (19, 8, 11, NULL, 'Noise Variance', 'NV', 1, 20.00, 20.00),
    (20, 8, 10, NULL, 'Street Closure', 'SC', 6, 35.00, 210.00),
    (21, 8, 9, NULL, 'Event Permit', 'EP', 1, 150.00, 150.00);

-- methods: 1 cash, 2 check, 3 credit, 4 debit, 5 cash misc; payment_date NULL = awaiting confirmation.
INSERT INTO payments (payment_key, application_key, contact_key, method, amount, amount_confirmed, received_date,
    payment_date, check_bank, check_id, check_name, check_number, card_type, card_authorization, card_bank, card_name,
    expire_date, comments) VALUES
    (2, 2, 2, 1, 150.00, 0, '2024-03-01', NULL, '', '', '', '', '', '', '', '', '', ''),
    (3, 2, 3, 2, 125.00, 0, '2024-03-02', NULL, 'First National', 'DL 1234567', 'Mary Jones', '1042', '', '', '', '', '', ''),
    (4, 2, 2, 3, 100.00, 0, '2024-03-03', NULL, '', '', '', '', 'Visa', 'A12345', 'Big Bank', 'John Q Smith', '12/27', ''),
    (5, 2, 3, 4, 75.00, 25.00, '2024-03-04', NULL, '', '', '', '', 'Debit', 'D77881', 'Credit Union', 'Mary Jones', '06/26', ''),
    (6, 2, 2, 5, 50.00, 0, '2024-03-05', NULL, '', '', '', '', '', '', '', '', '', 'Counter receipt 88'),
    (7, 3, 7, 1, 250.00, 250.00, '2024-02-01', '2024-02-02', '', '', '', '', '', '', '', '', '', ''),
    (8, 4, 4, 2, 150.00, 150.00, '2024-01-14', '2024-01-15', 'First National', 'DL 7654321', 'Robert A Brown', '2001', '', '', '', '', '', ''),
    (9, 5, 6, 1, 150.00, 150.00, '2024-02-10', '2024-02-10', '', '', '', '', '', '', '', '', '', ''),
    (10, 5, 6, 3, 100.00, 100.00, '2024-02-11', '2024-02-11', '', '', '', '', 'MasterCard', 'M55512', 'Big Bank', 'Peter P White', '01/28', ''),
    (11, 7, 6, 2, 800.00, 800.00, '2024-03-05', '2024-03-06', 'Lake Bank', 'DL 5550001', 'Peter P White', '311', '', '', '', '', '', ''),
    (12, 8, 3, 1, 150.00, 150.00, '2024-03-10', '2024-03-10', '', '', '', '', '', '', '', '', '', '');

INSERT INTO payment_lines (payment_line_key, payment_key, fee_key, amount) VALUES
    (2, 2, 2, 100.00),
    (3, 2, 3, 50.00),
    (4, 3, 2, 50.00),
    (5, 3, 4, 75.00),
    (6, 4, 2, 60.00),
    (7, 4, 3, 40.00),
    (8, 5, 4, 75.00),
    (9, 6, 3, 25.00),
    (10, 6, 4, 25.00),
    (11, 7, 7, 100.00),
    (12, 7, 8, 50.00),
    (13, 7, 9, 100.00),
    (14, 8, 11, 100.00),
    (15, 9, 12, 150.00),
    (16, 10, 13, 80.00),
    (17, 11, 15, 500.00),
    (18, 11, 16, 200.00),
    (19, 11, 17, 100.00),
    (20, 12, 21, 150.00);
