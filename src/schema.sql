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
