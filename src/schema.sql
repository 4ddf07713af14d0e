-- The program's own tables, in their plainest form: the ones that the code written for the missing
-- classes names. Loaded by setup-db.sh; every statement can run again on a loaded database.

-- == Data layer ==

-- Open items that settlement and payment documents work off (DocumentValidator): what of each
-- item documents have used, settled, paid or discounted, and the document that has taken it.
CREATE TABLE IF NOT EXISTS open_item (
    item_code varchar(50) NOT NULL,
    item_type varchar(20) NOT NULL,
    used_quantity numeric(18,4) NOT NULL DEFAULT 0,
    used_amount numeric(18,4) NOT NULL DEFAULT 0,
    settled_quantity numeric(18,4) NOT NULL DEFAULT 0,
    settled_amount numeric(18,4) NOT NULL DEFAULT 0,
    paid_amount numeric(18,4) NOT NULL DEFAULT 0,
    discount_amount numeric(18,4) NOT NULL DEFAULT 0,
    taken_by varchar(50),
    PRIMARY KEY (item_code, item_type)
);

-- The items that lines are entered with (DetailSource): found by code or barcode.
CREATE TABLE IF NOT EXISTS item (
    code text PRIMARY KEY,
    barcode text,
    name text NOT NULL DEFAULT '',
    unit text NOT NULL DEFAULT '',
    item_type text NOT NULL DEFAULT '',
    category text NOT NULL DEFAULT '',
    price numeric(18,4) NOT NULL DEFAULT 0,
    picture bytea
);

-- Currencies and their exchange rates (ComboBinder): an amount is multiplied by the rate, or
-- divided by it when operation is '/'.
CREATE TABLE IF NOT EXISTS currency (
    code text PRIMARY KEY,
    rate numeric(18,6) NOT NULL DEFAULT 1,
    operation varchar(1) NOT NULL DEFAULT '*'
);

-- Warehouses and locations that stock is posted to (ComboBinder); a closed one takes no postings.
CREATE TABLE IF NOT EXISTS warehouse (
    code text PRIMARY KEY,
    name text NOT NULL DEFAULT '',
    is_open boolean NOT NULL DEFAULT true
);

-- Closed periods: documents dated up to closed_until fall in a closed period (ComboBinder).
CREATE TABLE IF NOT EXISTS period_close (
    closed_until date PRIMARY KEY
);

-- Documents that a user holds open for editing, and where (ComboBinder).
CREATE TABLE IF NOT EXISTS document_lock (
    table_name text NOT NULL,
    document_code text NOT NULL,
    station text NOT NULL DEFAULT '',
    user_id text NOT NULL DEFAULT '',
    locked_at timestamp NOT NULL DEFAULT now(),
    PRIMARY KEY (table_name, document_code)
);

-- == Settings, access and audit ==

SET client_min_messages = warning;

CREATE EXTENSION IF NOT EXISTS pgcrypto;

-- The program's users. The login checks a name and its password against password_hash (bcrypt,
-- made with pgcrypto's crypt). An administrator holds every right.
CREATE TABLE IF NOT EXISTS users (
    id serial PRIMARY KEY,
    name text NOT NULL UNIQUE,
    password_hash text NOT NULL,
    is_admin boolean NOT NULL DEFAULT false
);

-- The seeded administrator: name admin, password admin.
INSERT INTO users (name, password_hash, is_admin)
VALUES ('admin', crypt('admin', gen_salt('bf')), true)
ON CONFLICT (name) DO NOTHING;

-- A user's rights: a right is a key (the key of a window or function, or a document table) and a
-- level on it (View, Add, Edit, Delete..., or a document kind); the level All grants every level
-- on the key.
CREATE TABLE IF NOT EXISTS user_rights (
    user_id integer NOT NULL REFERENCES users (id) ON DELETE CASCADE,
    right_key text NOT NULL,
    access_level text NOT NULL,
    PRIMARY KEY (user_id, right_key, access_level)
);

-- What was done, by whom and where: one row per AuditLog.Write.
CREATE TABLE IF NOT EXISTS audit_log (
    id bigserial PRIMARY KEY,
    logged_at timestamp NOT NULL,
    module text NOT NULL,
    action text NOT NULL,
    subject text,
    description text,
    reference text,
    document_no text,
    detail text,
    user_id text,
    account text,
    station text,
    place text,
    program text,
    version text,
    note text
);

-- Options by key (DefaultOptions.aeym, ConfigReader2): default values and default accounts; an
-- account option's key is AccountTypes.acez of the type, warehouse or payment kind.
CREATE TABLE IF NOT EXISTS app_option (
    key text PRIMARY KEY,
    value text NOT NULL DEFAULT ''
);

-- The chart of accounts as DefaultOptions reads it: an account's name, currency, default flag and
-- branch (empty: every branch's).
CREATE TABLE IF NOT EXISTS account (
    code text PRIMARY KEY,
    name text NOT NULL DEFAULT '',
    currency text NOT NULL DEFAULT '',
    is_default boolean NOT NULL DEFAULT false,
    branch text NOT NULL DEFAULT ''
);

-- The journal lines that documents post (DefaultOptions): per document and line, the account or
-- party, the side code and its debit or credit, and what the document gave with them.
CREATE TABLE IF NOT EXISTS journal (
    id bigserial PRIMARY KEY,
    document_no text NOT NULL,
    line_no integer NOT NULL,
    posting_date date NOT NULL,
    account text NOT NULL,
    party text NOT NULL,
    side text NOT NULL,
    debit numeric(18,4) NOT NULL,
    credit numeric(18,4) NOT NULL,
    description text NOT NULL,
    branch text NOT NULL,
    currency text NOT NULL,
    rate numeric(18,6) NOT NULL,
    journal_type text NOT NULL,
    status text NOT NULL,
    posting text NOT NULL,
    reference text NOT NULL
);
CREATE INDEX IF NOT EXISTS journal_document ON journal (document_no);
CREATE INDEX IF NOT EXISTS journal_account ON journal (account, posting_date);
-- The units an item is counted in, each with the number of base units one of it holds; the base
-- unit has factor 1 (PriceCalculator's conversions).
CREATE TABLE IF NOT EXISTS item_unit (
    item_code text NOT NULL,
    unit text NOT NULL,
    factor numeric(18,6) NOT NULL DEFAULT 1,
    PRIMARY KEY (item_code, unit)
);

-- An item's selling price per unit and price level, from a minimum quantity on.
CREATE TABLE IF NOT EXISTS item_price (
    item_code text NOT NULL,
    unit text NOT NULL,
    price_level text NOT NULL,
    min_quantity numeric(18,4) NOT NULL DEFAULT 0,
    price numeric(18,4) NOT NULL,
    PRIMARY KEY (item_code, unit, price_level, min_quantity)
);

-- The stock on hand of an item at a location, in base units; PriceCalculator posts the movements.
CREATE TABLE IF NOT EXISTS stock_on_hand (
    item_code text NOT NULL,
    location text NOT NULL,
    quantity numeric(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (item_code, location)
);

-- The average cost of an item at a location, kept with its stock (average costing).
ALTER TABLE stock_on_hand ADD COLUMN IF NOT EXISTS average_cost numeric(18,4) NOT NULL DEFAULT 0;

-- A document line's stock card: what the line moved, at which price and cost; state is 'posted'
-- or the flag a later posting gave it ('Reverse'...).
CREATE TABLE IF NOT EXISTS stock_card (
    line_id text NOT NULL,
    document_no text NOT NULL,
    doc_type text NOT NULL,
    entry_date timestamp,
    location text,
    item_code text,
    quantity numeric(18,4) NOT NULL DEFAULT 0,
    unit text,
    price numeric(18,4) NOT NULL DEFAULT 0,
    cost numeric(18,4) NOT NULL DEFAULT 0,
    tax numeric(18,4) NOT NULL DEFAULT 0,
    extra numeric(18,4) NOT NULL DEFAULT 0,
    state text NOT NULL DEFAULT 'posted'
);

-- The cost layers of received goods (FIFO): what a line brought in, at which cost, and how much of
-- it later lines have not yet used.
CREATE TABLE IF NOT EXISTS cost_layer (
    line_id text NOT NULL,
    document_no text NOT NULL,
    entry_date timestamp,
    user_name text,
    category text,
    location text,
    item_code text,
    quantity numeric(18,4) NOT NULL DEFAULT 0,
    remaining numeric(18,4) NOT NULL DEFAULT 0,
    unit text,
    cost numeric(18,4) NOT NULL DEFAULT 0
);

-- Serial numbers' movements: a document line takes a serial in (direction 'in') or out ('out').
CREATE TABLE IF NOT EXISTS serial_entry (
    serial_no text NOT NULL,
    item_code text,
    line_id text,
    document_no text,
    doc_type text,
    location text,
    price numeric(18,4) NOT NULL DEFAULT 0,
    direction text NOT NULL
);

-- Payments and credit entries of documents for a customer, and the customers' credit limits.
CREATE TABLE IF NOT EXISTS payment (
    document_no text NOT NULL,
    doc_type text NOT NULL,
    account text,
    entry_date timestamp,
    amount numeric(18,4) NOT NULL DEFAULT 0,
    customer_code text,
    branch text,
    note text
);

CREATE TABLE IF NOT EXISTS customer_credit (
    customer_code text NOT NULL,
    branch text NOT NULL,
    credit_limit numeric(18,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (customer_code, branch)
);

-- The balance of each cash fund.
CREATE TABLE IF NOT EXISTS fund_balance (
    fund_code text PRIMARY KEY,
    amount numeric(18,4) NOT NULL DEFAULT 0
);

-- An item's tax rate, with a note on it (PriceCalculator).
CREATE TABLE IF NOT EXISTS item_tax (
    item_code text PRIMARY KEY,
    rate numeric(9,4) NOT NULL DEFAULT 0,
    note text
);

-- The short lists whose entries the forms store by code and show by name (Messages): payment kinds
-- ("payment"), document types ("type") and detail kinds ("detail"), in their order of showing.
CREATE TABLE IF NOT EXISTS code_list (
    list text NOT NULL,
    code text NOT NULL,
    name text NOT NULL,
    position integer NOT NULL DEFAULT 0,
    PRIMARY KEY (list, code)
);

-- == Document forms, part 1 ==

-- The components an item is made of (DetailSource.GetComponents): each with its type, unit, how
-- many go into one item, whether it takes per-unit details, and its name, in their order.
CREATE TABLE IF NOT EXISTS item_component (
    item_code text NOT NULL,
    position integer NOT NULL DEFAULT 0,
    component_code text NOT NULL,
    component_type text NOT NULL DEFAULT '',
    unit text NOT NULL DEFAULT '',
    quantity numeric(18,4) NOT NULL DEFAULT 0,
    detail_flag text NOT NULL DEFAULT '',
    name text NOT NULL DEFAULT '',
    PRIMARY KEY (item_code, component_code)
);

-- == Document forms, part 2 ==

-- Customers and suppliers as their edit windows keep them (DetailForm5, RecordEditForm2): one row
-- a party, by kind ('customer' or 'supplier') and code, with the defaults an invoice takes from it
-- (ComboBinder.GetAccountInfo and GetAccountDefaults).
CREATE TABLE IF NOT EXISTS party (
    kind text NOT NULL,
    code text NOT NULL,
    name text NOT NULL DEFAULT '',
    address text NOT NULL DEFAULT '',
    phone text NOT NULL DEFAULT '',
    payment_method text NOT NULL DEFAULT '',
    credit_days integer NOT NULL DEFAULT 0,
    price_level numeric(18,4) NOT NULL DEFAULT 1,
    region text NOT NULL DEFAULT '',
    section text NOT NULL DEFAULT '',
    PRIMARY KEY (kind, code)
);

-- == Costing and allocation ==

-- What a line that took goods out FIFO took of each cost layer (PriceCalculator), so that a changed
-- or removed line gives exactly that back.
CREATE TABLE IF NOT EXISTS cost_use (
    line_id text NOT NULL,
    document_no text NOT NULL,
    layer_line text NOT NULL,
    layer_document text NOT NULL,
    quantity numeric(18,4) NOT NULL
);

-- == Entry forms ==

-- The banks of the bank list (EntryListForm, EntryForm3; bravaDor.Bankobj): the short name is the
-- key, the full name is shown beside it.
CREATE TABLE IF NOT EXISTS bank (
    ธนาคาร text PRIMARY KEY,
    ชื่อธนาคาร text NOT NULL DEFAULT ''
);

-- The cashiers' cash funds (DetailsDialog opens one and sets its beginning amount; ComboBinder
-- finds the open one of a user at a computer; ReviewForm counts the payments since it opened).
CREATE TABLE IF NOT EXISTS cash_fund (
    fund_no text PRIMARY KEY,
    user_id text NOT NULL,
    station text NOT NULL,
    user_name text NOT NULL,
    opened_at timestamp NOT NULL DEFAULT now(),
    beginning numeric(18,4) NOT NULL DEFAULT 0,
    is_open boolean NOT NULL DEFAULT true
);

-- The sales whose receipt was printed or exported, when last and how often (ComboBinder.MarkPrinted).
CREATE TABLE IF NOT EXISTS receipt_print (
    document_no text PRIMARY KEY,
    printed_at timestamp NOT NULL DEFAULT now(),
    times integer NOT NULL DEFAULT 1
);

-- == Item forms ==

-- MainForm4's list, under the names that form gives it: a name and its list text (EditRecordForm
-- adds and edits the rows, ComboBinder.LoadUnits lists the names).
CREATE TABLE IF NOT EXISTS TTHDR (
    mg_key_fname text PRIMARY KEY,
    mg_key_list text NOT NULL DEFAULT ''
);

-- ItemListForm's list of host-related entries, under the names that form's own SQL gives it.
CREATE TABLE IF NOT EXISTS w_kclb (
    ID text,
    JBMC text,
    MXMC text
);

-- == Document forms, part 2: the customer voucher (DocumentTotalsForm) ==

-- The voucher's header, its lines and the numbers of the vouchers moved to history, under the
-- names the form gives them (its columns are named by the form's hidden keys).
CREATE TABLE IF NOT EXISTS voucher_header (
    document_no text PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS voucher_line (
    line_id text PRIMARY KEY,
    document_no text NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS voucher_history (
    document_no text PRIMARY KEY
);

-- == Pricing and handler-host forms ==

-- The rate of each tax code that a document names (PriceCalculator.GetDocumentTaxRate).
CREATE TABLE IF NOT EXISTS tax_rate (
    code text PRIMARY KEY,
    rate numeric(9,4) NOT NULL DEFAULT 0
);

-- Codes that stand for an item (a pack's barcode): the item, and the quantity and price the code
-- stands for, 0 when it stands for none (RateProvider).
CREATE TABLE IF NOT EXISTS item_alias (
    alias text PRIMARY KEY,
    item_code text NOT NULL,
    quantity numeric(18,4) NOT NULL DEFAULT 0,
    price numeric(18,4) NOT NULL DEFAULT 0
);

-- A customer's orders at a branch, open until a document closes them (ItemCodeResolver).
CREATE TABLE IF NOT EXISTS sales_order (
    order_no text PRIMARY KEY,
    account_code text NOT NULL,
    branch text NOT NULL DEFAULT '',
    order_date date NOT NULL DEFAULT CURRENT_DATE,
    closed boolean NOT NULL DEFAULT false
);

-- A customer's discount mode and four discount rates, for an item or (item_code '') for all
-- (ComboBinder.LookupItemRates).
CREATE TABLE IF NOT EXISTS customer_discount (
    customer_code text NOT NULL,
    item_code text NOT NULL DEFAULT '',
    mode text NOT NULL DEFAULT '',
    discount1 numeric(9,4) NOT NULL DEFAULT 0,
    discount2 numeric(9,4) NOT NULL DEFAULT 0,
    discount3 numeric(9,4) NOT NULL DEFAULT 0,
    discount4 numeric(9,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (customer_code, item_code)
);

-- An item's four discount rates at a price level (ComboBinder.ApplyDiscounts).
CREATE TABLE IF NOT EXISTS item_discount (
    item_code text NOT NULL,
    price_level text NOT NULL,
    discount1 numeric(9,4) NOT NULL DEFAULT 0,
    discount2 numeric(9,4) NOT NULL DEFAULT 0,
    discount3 numeric(9,4) NOT NULL DEFAULT 0,
    discount4 numeric(9,4) NOT NULL DEFAULT 0,
    PRIMARY KEY (item_code, price_level)
);

-- The most shipping a customer's documents may carry (ComboBinder.GetShippingLimit).
CREATE TABLE IF NOT EXISTS shipping_limit (
    customer_code text PRIMARY KEY,
    amount numeric(18,4) NOT NULL DEFAULT 0
);

-- The price that goes with an amount: the fee of the highest band it reaches (Messages.LookupPrice).
CREATE TABLE IF NOT EXISTS amount_fee (
    min_amount numeric(18,4) PRIMARY KEY,
    fee numeric(18,4) NOT NULL DEFAULT 0
);

-- Voucher codes a document can take, with their rate and kind (PriceCalculator.GetVoucherRate).
CREATE TABLE IF NOT EXISTS voucher (
    code text PRIMARY KEY,
    rate numeric(9,4) NOT NULL DEFAULT 0,
    kind text NOT NULL DEFAULT ''
);

-- A customer's payment term in days (ComboBinder.aowu).
CREATE TABLE IF NOT EXISTS customer_term (
    customer_code text PRIMARY KEY,
    days integer NOT NULL DEFAULT 0
);

-- How often each document has been printed (ComboBinder.aowo, aowp).
CREATE TABLE IF NOT EXISTS document_print (
    document_no text PRIMARY KEY,
    prints integer NOT NULL DEFAULT 0
);

-- == Record forms ==

-- The cash float masters, under the names CodeEditForm's own SQL gives them (ItemListForm2 lists them).
CREATE TABLE IF NOT EXISTS listmodal (
    kmodal text PRIMARY KEY,
    nmodal text NOT NULL DEFAULT '',
    nominal numeric NOT NULL DEFAULT 0
);

-- DesignerForm's partner types, under the names that form's own SQL gives them.
CREATE TABLE IF NOT EXISTS pos_partner_type (
    partner_type text PRIMARY KEY,
    description text NOT NULL DEFAULT ''
);

-- == Setup and reports ==

-- The districts and their working days, as ProgressForm.QueryRecordValue's own SQL names them.
CREATE TABLE IF NOT EXISTS m_distrik (
    kode_distrik text PRIMARY KEY,
    hari_kerja text NOT NULL DEFAULT ''
);

-- MonthlyReportForm's sales by month: for each party that documents posted to in the journal (its
-- code as initial, its name, 'y' when it buys on credit), what it was charged (debit) and credited
-- back (credit) between fromdateslp and todateslp (the month), and between fromdate and todate
-- (the year before the month).
CREATE OR REPLACE FUNCTION sp_da_sales_by_month(fromdate timestamp, todate timestamp, fromdateslp timestamp, todateslp timestamp)
RETURNS TABLE (salesman_initial text, salesman_name text, is_creditarea text, total_serial_qty numeric,
    total_return_serial_qty numeric, year_serial_qty numeric, year_return_serial_qty numeric)
LANGUAGE sql STABLE AS $$
    SELECT j.party, COALESCE(MAX(p.name), ''), CASE WHEN MAX(p.credit_days) > 0 THEN 'y' ELSE 'n' END,
        COALESCE(SUM(j.debit) FILTER (WHERE j.posting_date BETWEEN fromdateslp AND todateslp), 0),
        COALESCE(SUM(j.credit) FILTER (WHERE j.posting_date BETWEEN fromdateslp AND todateslp), 0),
        COALESCE(SUM(j.debit) FILTER (WHERE j.posting_date BETWEEN fromdate AND todate), 0),
        COALESCE(SUM(j.credit) FILTER (WHERE j.posting_date BETWEEN fromdate AND todate), 0)
    FROM journal j LEFT JOIN party p ON p.code = j.party
    WHERE j.posting_date BETWEEN fromdate AND todateslp AND j.party <> ''
    GROUP BY j.party
    ORDER BY j.party
$$;
