CREATE TABLE tenders ("Id" integer PRIMARY KEY, "TenderKey" text NOT NULL, "Opendate" timestamp NOT NULL);

CREATE FUNCTION GareGet(Id integer) RETURNS SETOF tenders
    LANGUAGE sql AS 'SELECT * FROM tenders WHERE "Id" = GareGet.Id';
