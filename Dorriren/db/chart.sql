-- chart.mdb: the chart database of the client (Access/Jet in the original; a SQLite file built from this
-- text by Databases.targets). Types as in user.sql; dates are kept as the text 'yyyy/MM/dd HH:mm:ss'
-- that CDate() gives. The existence checks compare dates, so no key is declared on them.

CREATE TABLE FOUR_PRICE (stock_code TEXT, contract_month INTEGER, four_price_type TEXT, occur_time DATETIME,
	contract_type SMALLINT, opening_price REAL, highest_price REAL, lowest_price REAL, closing_price REAL,
	opening_flag TEXT, highest_flag TEXT, lowest_flag TEXT, closing_flag TEXT, volume INTEGER,
	total_volume INTEGER, delete_flag SMALLINT, update_time DATETIME, data_time DATETIME);
CREATE INDEX FOUR_PRICE_KEY ON FOUR_PRICE (stock_code, contract_month, four_price_type, occur_time, contract_type);
CREATE TABLE INNER_FACTOR (stock_code TEXT, contract_month INTEGER, four_price_type TEXT, occur_time DATETIME,
	match_volume INTEGER, trade_items INTEGER, self_sale INTEGER, self_buy INTEGER, store_sale INTEGER,
	store_buy INTEGER, delete_flag INTEGER, update_time DATETIME, data_time DATETIME);
CREATE INDEX INNER_FACTOR_KEY ON INNER_FACTOR (stock_code, contract_month, four_price_type, occur_time);
CREATE TABLE PRICE_MAINTENANCE (four_price_update_time DATETIME);
CREATE TABLE STOCK_M (stock_code TEXT, chart_flag TEXT, download_flag TEXT, data_flag TEXT, delete_time DATETIME);

-- ================================================================ starting rows

INSERT INTO PRICE_MAINTENANCE VALUES (NULL);

-- the stocks of user.sql's STOCK_M; GOLD starts as a download target, so the chart menus list it
INSERT INTO STOCK_M VALUES ('GOLD', '1', '1', '1', NULL);
INSERT INTO STOCK_M VALUES ('PLAT', '1', '0', '1', NULL);
INSERT INTO STOCK_M VALUES ('CORN', '1', '0', '1', NULL);
