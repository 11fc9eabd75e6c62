-- Store of the fax server stand-in (fax_server.py): schema and rows, loaded at each start.
-- Declared types give the SQL Server types reported to the client.
CREATE TABLE fxtb_Domains (xDomainID INT PRIMARY KEY, xDomainName NVARCHAR);
CREATE TABLE fxtb_Users (xUserID INT PRIMARY KEY, xDomainID INT, xUserName NVARCHAR, xPassword NVARCHAR);
CREATE TABLE fxtb_User_Cfg (xUserID INT, xCfgKey NVARCHAR, xCfgValue NVARCHAR);
CREATE TABLE fxtb_Dictionary (xKind NVARCHAR, xID INT, xName NVARCHAR);
CREATE TABLE fxtb_Contacts (xContactID INTEGER PRIMARY KEY, xUserID INT, xDomainID INT, xDisplayName NVARCHAR,
  xCompName NVARCHAR, xVisibilityID INT, xIsSelfContact BIT);
CREATE TABLE fxtb_Contact_Addresses (xAddressID INTEGER PRIMARY KEY, xContactID INT, xAddressTypeID INT,
  xDisplayAddress NVARCHAR, xIsPrimary BIT);
-- Visibility: 1 the owner only, 2 the owner's domain, 3 everyone (within the domain, as the search query reads it).
CREATE VIEW fxvw_Contacts_List AS
  SELECT u.xUserID, c.xContactID, c.xDisplayName, c.xCompName, c.xIsSelfContact, a.xAddressID, a.xAddressTypeID,
    a.xDisplayAddress
  FROM fxtb_Users u JOIN fxtb_Contacts c ON c.xDomainID = u.xDomainID AND (c.xVisibilityID IN (2,3) OR c.xUserID = u.xUserID)
    JOIN fxtb_Contact_Addresses a ON a.xContactID = c.xContactID;
CREATE TABLE fxtb_Documents (xDocumentID INTEGER PRIMARY KEY, xDocTypeID INT, xUserID INT, xDomainID INT, xVisibilityID INT,
  xDocName NVARCHAR, xUploadPath NVARCHAR, xDocFileExt NVARCHAR, xIsMerge BIT);
CREATE TABLE fxtb_Messages (xMessageID BIGINT PRIMARY KEY, xMsgNo NVARCHAR, xUserID INT, xDomainID INT, xMsgTypeID INT,
  xSenderName NVARCHAR, xSenderCompName NVARCHAR, xSubject NVARCHAR, xNote NVARCHAR, xBillingCode NVARCHAR, xPriority INT,
  xIsOnHold BIT, xCrDate DATETIME, xScheduleDate DATETIME, xCompleteDate DATETIME);
CREATE TABLE fxtb_Messages_Owners (xUserMsgID INTEGER PRIMARY KEY, xMessageID BIGINT, xUserID INT, xFolderID INT, xIsDeleted BIT);
-- One row per recipient, and one per notify address (xIsNotifyTransaction 1); the x* transmission columns feed fxfn_Xmit*.
CREATE TABLE fxtb_Messages_Transacts (xMsgTransactID INTEGER PRIMARY KEY, xParentMsgTransactID INT, xMessageID BIGINT,
  xMsgTransactSeq INT, xCrDate DATETIME, xTransactStatus INT, xMsgCompleteDate DATETIME, xTransactAsTypeID INT,
  xRecpCompName NVARCHAR, xRecpName NVARCHAR, xMsgDisplayAddr NVARCHAR, xAddressTypeID INT, xLocalCSID NVARCHAR,
  xDocumentID INT, xFaxDialString NVARCHAR, xIsNotifyTransaction BIT, xAttemptCount INT, xPageCount INT, xPageSent INT,
  xTransmitTime INT, xErrID INT, xErrInfo NVARCHAR, xRemoteCSID NVARCHAR, xSpeed NVARCHAR, xCallerID NVARCHAR);
CREATE TABLE fxtb_Messages_Docs (xDocumentID INTEGER PRIMARY KEY, xMessageID BIGINT, xDocName NVARCHAR, xIsMerge BIT,
  xDocType NVARCHAR, xAttachSourcePath NVARCHAR);
CREATE TABLE fxtb_Messages_Tracking (xMessageID BIGINT, xDisplayLabel NVARCHAR, xTrackValue NVARCHAR);
CREATE TABLE fxtb_messages_barcodes (xMessageID BIGINT, xAppearInPage INT, xBarcodeValue NVARCHAR, xBarCodeType INT);
CREATE TABLE fxtb_WF_Render (xSourceID INT, xErrorInfo NVARCHAR);
CREATE TABLE fxtb_WF_Render_Jobs (xSourceID BIGINT, xSourceTypeID INT, xErrorInfo NVARCHAR);

INSERT INTO fxtb_Domains VALUES (1, 'CORP');
INSERT INTO fxtb_Users VALUES (2001, 1, 'alice', 'alice123'), (2002, 1, 'bob', 'bob123'), (1500, 1, 'svc', 'svc123');
INSERT INTO fxtb_User_Cfg VALUES (2001, 'COMPANY.NAME', 'Acme Corp'), (2002, 'COMPANY.NAME', 'Bolt Ltd');
INSERT INTO fxtb_Dictionary VALUES ('MsgType', 1, 'Fax'), ('TransactAs', 1, 'Recipient'), ('TransactAs', 2, 'Notify'),
  ('AddressType', 1, 'Email'), ('AddressType', 2, 'Fax'), ('AddressType', 9, 'Telephone'), ('AddressType', 10, 'Phone'),
  ('XsactStatus', 0, 'Completed'), ('XsactStatus', 1, 'Failed'), ('XsactStatus', 3, 'Processing'), ('XsactStatus', 5, 'In Queue');

INSERT INTO fxtb_Contacts VALUES
  (1, 2001, 1, 'Alice Archer', 'Acme Corp', 1, 1),
  (2, 2002, 1, 'Bob Baker', 'Bolt Ltd', 1, 1),
  (11, 2001, 1, 'Carol Chen', 'Chen Design', 1, 0),
  (12, 2001, 1, 'Dan Dorsey', 'Dorsey Law', 1, 0),
  (13, 2001, 1, 'Erin Ellis', 'Ellis Bakery', 1, 0),
  (14, 2001, 1, 'Frank Foster', 'Foster Co', 1, 0),
  (15, 2001, 1, 'Grace Gale', 'Gale Media', 1, 0),
  (21, 2002, 1, 'Hank Hill', 'Hill Farms', 2, 0),
  (22, 2002, 1, 'Iris Ivers', 'Ivers Print', 2, 0),
  (31, 2002, 1, 'Jack Jones', 'Jones Freight', 3, 0),
  (32, 2001, 1, 'Kate Klein', 'Klein Labs', 3, 0),
  (33, 2002, 1, 'Leo Lang', 'Lang Travel', 3, 0),
  (41, 2002, 1, 'Mona Marsh', 'Marsh Studio', 1, 0);
INSERT INTO fxtb_Contact_Addresses VALUES
  (101, 1, 1, 'alice@example.com', 1), (102, 1, 2, '555-0100', 1), (103, 1, 10, '555-0109', 1),
  (104, 2, 1, 'bob@example.com', 1), (105, 2, 2, '555-0110', 1), (106, 2, 10, '555-0119', 1),
  (111, 11, 2, '555-0201', 1), (112, 12, 2, '555-0202', 1), (113, 12, 9, '5550203', 0), (114, 13, 2, '555-0204', 1),
  (115, 14, 9, '5550205', 1), (116, 15, 2, '555-0206', 1), (117, 15, 1, 'grace@example.com', 1),
  (121, 21, 2, '555-0301', 1), (122, 22, 2, '555-0302', 1),
  (131, 31, 2, '555-0401', 1), (132, 32, 2, '555-0402', 1), (133, 33, 2, '555-0403', 1), (134, 33, 9, '5550404', 0),
  (141, 41, 2, '555-0501', 1);

-- Cover pages (xDocTypeID 2): global merging, alice's own plain, bob's private, bob's domain-shared.
INSERT INTO fxtb_Documents VALUES
  (201, 2, 2002, 1, 3, 'Standard Cover', '', 'cov', 1),
  (202, 2, 2001, 1, 1, 'Plain Cover', '', 'tif', 0),
  (203, 2, 2002, 1, 1, 'Bob Private Cover', '', 'cov', 1),
  (204, 2, 2002, 1, 2, 'Team Cover', '', 'cov', 1),
  (205, 1, 2001, 1, 3, 'Price List', '', 'pdf', 0);

-- Alice's sent fax 3001 (completed, 2 pages, barcode) and failed fax 3002; bob's 3003.
INSERT INTO fxtb_Messages VALUES
  (3001, 'FX-3001', 2001, 1, 1, 'Alice Archer', 'Acme Corp', 'Quarterly report', 'Figures attached', 'B-100', 1, 0,
   '2024-05-02 10:00:00', '2024-05-02 10:00:00', '2024-05-02 10:05:00'),
  (3002, 'FX-3002', 2001, 1, 1, 'Alice Archer', 'Acme Corp', 'Contract draft', '', '', 1, 0,
   '2024-05-03 09:00:00', '2024-05-03 09:00:00', '2024-05-03 09:20:00'),
  (3003, 'FX-3003', 2002, 1, 1, 'Bob Baker', 'Bolt Ltd', 'Bob memo', '', '', 1, 0,
   '2024-05-04 08:00:00', '2024-05-04 08:00:00', '2024-05-04 08:02:00');
INSERT INTO fxtb_Messages_Owners VALUES (1, 3001, 2001, 1001, 0), (2, 3002, 2001, 1001, 0), (3, 3003, 2002, 1001, 0);
INSERT INTO fxtb_Messages_Transacts VALUES
  (1, NULL, 3001, 1, '2024-05-02 10:00:00', 0, '2024-05-02 10:05:00', 1, 'Hill Farms', 'Hank Hill', '555-0301', 2,
   'ACME', 301, '5550301', 0, 1, 2, 2, 64, 0, NULL, '+1 555 0301', '14400', '555-0100'),
  (2, NULL, 3002, 1, '2024-05-03 09:00:00', 1, '2024-05-03 09:20:00', 1, 'Chen Design', 'Carol Chen', '555-0201', 2,
   'ACME', 302, '5550201', 0, 3, 1, 0, 0, 5, 'No answer', '', '', '555-0100'),
  (3, NULL, 3003, 1, '2024-05-04 08:00:00', 0, '2024-05-04 08:02:00', 1, 'Jones Freight', 'Jack Jones', '555-0401', 2,
   'BOLT', 303, '5550401', 0, 1, 1, 1, 30, 0, NULL, '+1 555 0401', '9600', '555-0110');
INSERT INTO fxtb_Messages_Docs VALUES (301, 3001, 'report.pdf', 0, 'Doc', ''), (302, 3002, 'contract.pdf', 0, 'Doc', ''),
  (303, 3003, 'memo.pdf', 0, 'Doc', '');
INSERT INTO fxtb_Messages_Tracking VALUES (3001, 'TrackingKey', 'TRK-3001'), (3002, 'TrackingKey', 'TRK-3002');
INSERT INTO fxtb_messages_barcodes VALUES (3001, 1, 'BC-3001-A', 1);
