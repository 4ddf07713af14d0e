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

-- The price levels that an item has (CodeLookup2).
CREATE TABLE IF NOT EXISTS price_level (
    item_code varchar(50) NOT NULL,
    level_code varchar(20) NOT NULL,
    PRIMARY KEY (item_code, level_code)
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

-- The chart of accounts as DefaultOptions reads it: an account's name, currency and default flag.
CREATE TABLE IF NOT EXISTS account (
    code text PRIMARY KEY,
    name text NOT NULL DEFAULT '',
    currency text NOT NULL DEFAULT '',
    is_default boolean NOT NULL DEFAULT false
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

-- The short lists whose entries the forms store by code and show by name (Messages): payment kinds
-- ("payment"), document types ("type") and detail kinds ("detail"), in their order of showing.
CREATE TABLE IF NOT EXISTS code_list (
    list text NOT NULL,
    code text NOT NULL,
    name text NOT NULL,
    position integer NOT NULL DEFAULT 0,
    PRIMARY KEY (list, code)
);
