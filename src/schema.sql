-- The program's own tables, in their plainest form: the ones that the code written for the missing
-- classes names. Loaded by setup-db.sh; every statement can run again on a loaded database.

-- == Data layer ==

-- == Settings, access and audit ==
