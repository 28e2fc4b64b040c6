-- user.mdb: the user database of the client (Access/Jet in the original; a SQLite file built from this
-- text by Databases.targets). Tables and columns are those the code's SQL names; the declared types are
-- what the code's reader calls need (TEXT: GetString, SMALLINT: GetInt16, INTEGER: GetInt32,
-- REAL: GetDouble, DATETIME: GetDateTime; dates are kept as the text 'yyyy/MM/dd HH:mm:ss' the code writes).

-- ---------------------------------------------------------------- masters (filled by the maintenance)
CREATE TABLE STOCK_M (
	stock_code TEXT, stock_name TEXT, trade_type TEXT, unit TEXT, intervals_width REAL,
	places_of_decimals INTEGER, genre_code TEXT, host_stock_code TEXT, trade_stock_flag TEXT,
	morning1_flag TEXT, morning2_flag TEXT, morning3_flag TEXT, after1_flag TEXT, after2_flag TEXT,
	after3_flag TEXT, after_end_flag TEXT, snapshot_flag TEXT, chart_flag TEXT, soubahyou_flag TEXT,
	ticker_flag TEXT, tenkawa_flag TEXT, distribution_price REAL, order_type TEXT,
	option_base_stock_code TEXT, option_unit_width REAL, news_genre_code TEXT, news_stock_code TEXT,
	disp_order INTEGER, delete_time DATETIME, unit_magnification REAL, unit_pair_stock_code TEXT,
	exchange_code TEXT, trade_code TEXT, trade_no INTEGER, category_code TEXT, category_no INTEGER,
	config_type TEXT, unit_type INTEGER);
CREATE TABLE CONTRACT_INFO (stock_code TEXT, contract_month TEXT, period_near_order INTEGER,
	period_far_order INTEGER, magnification INTEGER);
CREATE TABLE SNAP_SHOT_M (snap_shot_code TEXT, snap_shot_name TEXT, group_detail_name TEXT,
	disp_order INTEGER, layout_type TEXT);
CREATE TABLE SNAP_SHOT_LIST_M (snap_shot_code TEXT, stock_code TEXT, disp_order INTEGER, contract_month TEXT);
CREATE TABLE PORTFOLIO_M (portfolio_code TEXT, portfolio_name TEXT);
CREATE TABLE PORTFOLIO_LIST_M (portfolio_code TEXT, line_num INTEGER, stock_code TEXT, contract_month INTEGER);
CREATE TABLE FORM_MENU_SUB_MENU_M (group_id TEXT, main_menu_id TEXT, menu_id TEXT, menu_name TEXT,
	menu_type TEXT, disp_type INTEGER, disp_order INTEGER, hierarchy_num INTEGER, parent_id TEXT,
	genre_search_code TEXT, search_code TEXT);
CREATE TABLE URL_M (url_code TEXT, url TEXT, delete_time DATETIME);
CREATE TABLE IP_M (ip_adress TEXT, server_type TEXT, delete_time DATETIME, ip_disp_name TEXT);
CREATE TABLE ERROR_M (message_id TEXT, use_class TEXT, message TEXT, delete_time DATETIME);
CREATE TABLE CONSUMPTION_TAX_M (apply_date TEXT, consumption_tax REAL, delete_time DATETIME);
CREATE TABLE NEWS_CODE_M (news_code TEXT, title TEXT, take_format TEXT, news_genre_code TEXT,
	news_stock_code TEXT, delete_time DATETIME);
CREATE TABLE NEWS_GENRE_M (news_genre_code TEXT, name TEXT, delete_time DATETIME);
CREATE TABLE NEWS_GROUP_M (news_code TEXT, news_gcode TEXT, order_num INTEGER, delete_time DATETIME);
CREATE TABLE NEWS_STOCK_M (news_stock_code TEXT, name TEXT, delete_time DATETIME);
CREATE TABLE CALENDAR_M ([date] DATETIME, holidayflag TEXT);
CREATE TABLE EXEC_COND_M (exec_cond_code INTEGER, order_type TEXT, exec_cond_name TEXT, order_key INTEGER,
	delete_time DATETIME);
CREATE TABLE GENRE_M (genre_code TEXT, genre_name TEXT);
CREATE TABLE GENRE_SEARCH_M (genre_code TEXT, genre_search_code TEXT, disp_order INTEGER);
CREATE TABLE NEWS (news_code TEXT, occur_time DATETIME, view_flag TEXT);

-- ---------------------------------------------------------------- maintenance times (one row each)
CREATE TABLE BEFORE_MAINTENANCE (menu_update_time DATETIME, url_update_time DATETIME,
	ip_update_time DATETIME, msg_update_time DATETIME, consumption_tax_update_time DATETIME);
CREATE TABLE AFTER_MAINTENANCE (stock_update_time DATETIME, snap_shot_update_time DATETIME,
	contract_update_time DATETIME, news_code_update_time DATETIME, calendar_update_time DATETIME,
	exec_cond_update_time DATETIME, news_genre_update_time DATETIME, news_group_update_time DATETIME,
	news_stock_update_time DATETIME);
-- stock_update_time must stay the third column (DPfMCLoginAFView reads GetName(2))
CREATE TABLE GROUP_MAINTENANCE (group_id TEXT, menu_update_time DATETIME, stock_update_time DATETIME);

-- ---------------------------------------------------------------- settings of the user
CREATE TABLE ESTABLISHMENT (id INTEGER, temp_id TEXT, user_id TEXT, user_pw TEXT, font_mode INTEGER,
	toolbar_flag TEXT, ticker_news_disp_flag TEXT, ticker_news_type TEXT, chart_down_flag TEXT,
	chart_down_time DATETIME, chart_down_notice_flag TEXT, chart_down_check_flag TEXT,
	chart_down_last_date DATETIME, compact_flag TEXT, compact_time DATETIME, compact_cycle TEXT,
	compact_notice_flag TEXT, compact_last_date DATETIME);
CREATE TABLE WINDOW_STATUS (id INTEGER, location_x INTEGER, location_y INTEGER, size_width INTEGER,
	size_height INTEGER, window_state INTEGER);
CREATE TABLE PRINT_SETTINGS (id INTEGER, print_header TEXT, print_header_layout INTEGER, print_footer TEXT,
	print_footer_layout INTEGER, print_color_mode INTEGER, margin_top INTEGER, margin_bottom INTEGER,
	margin_left INTEGER, margin_right INTEGER);
CREATE TABLE PRINT_ENTRY (regist_num SMALLINT, regist_name TEXT, auto_flag SMALLINT, repeat_flag SMALLINT,
	print_time DATETIME, print_flag SMALLINT);
CREATE TABLE PRINT_DETAIL_ENTRY (regist_num SMALLINT, regist_contents_num SMALLINT, param_name TEXT, item TEXT);
CREATE TABLE LAYOUT_ENTRY (layout_num SMALLINT, layout_name TEXT, short_cut_key SMALLINT,
	start_screen_flag SMALLINT, auto_orderly_flag SMALLINT, toolbar_flag TEXT, auto_font_flag SMALLINT);
CREATE TABLE LAYOUT_DETAIL_ENTRY (layout_num SMALLINT, layout_contents_num SMALLINT, param_name TEXT, item TEXT);
CREATE TABLE ICON_SETTINGS (icon_no SMALLINT, main_menu SMALLINT, sub_menu TEXT, disp_name TEXT);
CREATE TABLE FONT_SETTINGS (z_order SMALLINT, parameter TEXT, item TEXT);
CREATE TABLE DISP_COLOR_M (window_code TEXT, kind_code TEXT, item_code TEXT, color_r SMALLINT,
	color_g SMALLINT, color_b SMALLINT, line_type SMALLINT, s_code TEXT, line_width SMALLINT);
CREATE TABLE DEFAULT_COLOR_M (window_code TEXT, kind_code TEXT, item_code TEXT, color_r SMALLINT,
	color_g SMALLINT, color_b SMALLINT, line_type SMALLINT, s_code TEXT, line_width SMALLINT);
CREATE TABLE CHART_ALERT_ENTRY (chart_alert_num INTEGER, stock_code TEXT, contract_month INTEGER,
	alert_type TEXT, alert_price REAL, alert_display TEXT);
CREATE TABLE TICKER_ENTRY (ticker_num INTEGER, stock_code TEXT, contract_month TEXT, alert_type INTEGER,
	alert_price REAL);
CREATE TABLE TICKER_ENTRY_FIXED (ticker_num INTEGER, stock_code TEXT, contract_month TEXT, alert_type INTEGER,
	alert_price REAL);

-- ================================================================ starting rows

-- servers: '0' market-data feed, '1' login URL, '4' and '5' download servers (the stand-in server)
INSERT INTO IP_M VALUES ('127.0.0.1:17001', '0', NULL, 'ローカル配信');
INSERT INTO IP_M VALUES ('http://127.0.0.1:17080/login', '1', NULL, 'ローカル認証');
INSERT INTO IP_M VALUES ('127.0.0.1:17080', '4', NULL, 'ローカルDL1');
INSERT INTO IP_M VALUES ('127.0.0.1:17080', '5', NULL, 'ローカルDL2');

-- update times NULL: the maintenance after login asks the server for every master
INSERT INTO BEFORE_MAINTENANCE VALUES (NULL, NULL, NULL, NULL, NULL);
INSERT INTO AFTER_MAINTENANCE VALUES (NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);
INSERT INTO GROUP_MAINTENANCE VALUES ('default', NULL, NULL);

INSERT INTO ESTABLISHMENT (id, temp_id, font_mode, toolbar_flag, ticker_news_disp_flag, ticker_news_type,
	chart_down_flag, chart_down_notice_flag, chart_down_check_flag, compact_flag, compact_notice_flag)
	VALUES (0, 'dummy', 0, '1', '0', '0', '0', '0', '0', '0', '0');
INSERT INTO PRINT_SETTINGS VALUES (0, '', 0, '', 0, 0, 100, 100, 100, 100);

-- stocks the stand-in server serves (GOLD, PLAT: zaraba futures; CORN: itayose futures, sessions
-- morning 1-3 and afternoon 1-2); flags '1' = on
INSERT INTO STOCK_M VALUES ('GOLD', '金', 'GZAR', '円/g', 1, 0, 'FMetal', NULL, '1',
	'0', '0', '0', '0', '0', '0', '0', '1', '1', '1',
	'1', '0', 0, '0', NULL, 0, '01', NULL,
	1, NULL, 1, NULL, 'T', 'GZ', 1, 'PM', 1,
	'0', 0);
INSERT INTO STOCK_M VALUES ('PLAT', '白金', 'GZAR', '円/g', 1, 0, 'FMetal', NULL, '1',
	'0', '0', '0', '0', '0', '0', '0', '1', '1', '1',
	'1', '0', 0, '0', NULL, 0, '01', NULL,
	2, NULL, 1, NULL, 'T', 'GZ', 2, 'PM', 2,
	'0', 0);
INSERT INTO STOCK_M VALUES ('CORN', 'とうもろこし', 'GITA', '円/t', 10, 0, 'FGrain', NULL, '1',
	'1', '1', '1', '1', '1', '0', '1', '1', '1', '1',
	'1', '0', 0, '0', NULL, 0, '02', NULL,
	3, NULL, 1, NULL, 'T', 'GI', 1, 'AG', 1,
	'0', 0);

-- contract months (period_near_order 1 = nearest, period_far_order 1 = farthest)
INSERT INTO CONTRACT_INFO VALUES ('GOLD', '202612', 1, 6, 1);
INSERT INTO CONTRACT_INFO VALUES ('GOLD', '202702', 2, 5, 1);
INSERT INTO CONTRACT_INFO VALUES ('GOLD', '202704', 3, 4, 1);
INSERT INTO CONTRACT_INFO VALUES ('GOLD', '202706', 4, 3, 1);
INSERT INTO CONTRACT_INFO VALUES ('GOLD', '202708', 5, 2, 1);
INSERT INTO CONTRACT_INFO VALUES ('GOLD', '202710', 6, 1, 1);
INSERT INTO CONTRACT_INFO VALUES ('PLAT', '202612', 1, 6, 1);
INSERT INTO CONTRACT_INFO VALUES ('PLAT', '202702', 2, 5, 1);
INSERT INTO CONTRACT_INFO VALUES ('PLAT', '202704', 3, 4, 1);
INSERT INTO CONTRACT_INFO VALUES ('PLAT', '202706', 4, 3, 1);
INSERT INTO CONTRACT_INFO VALUES ('PLAT', '202708', 5, 2, 1);
INSERT INTO CONTRACT_INFO VALUES ('PLAT', '202710', 6, 1, 1);
INSERT INTO CONTRACT_INFO VALUES ('CORN', '202701', 1, 6, 1);
INSERT INTO CONTRACT_INFO VALUES ('CORN', '202703', 2, 5, 1);
INSERT INTO CONTRACT_INFO VALUES ('CORN', '202705', 3, 4, 1);
INSERT INTO CONTRACT_INFO VALUES ('CORN', '202707', 4, 3, 1);
INSERT INTO CONTRACT_INFO VALUES ('CORN', '202709', 5, 2, 1);
INSERT INTO CONTRACT_INFO VALUES ('CORN', '202711', 6, 1, 1);

-- one stock of each other kind of board that the 相場 menu opens (the stand-in server serves them): NY金
-- (GKAI, overseas futures, delayed; exchange_code: the rate it is priced in yen with), 金オプション (GOPT;
-- option_base_stock_code: the underlying, option_unit_width: the strike step), 金現物 (GGEN, spot),
-- ロンドン金 (GGENK, overseas spot), 米ドル/円 (GYEN) and 日経平均 (GIDX), the last four without months
INSERT INTO STOCK_M VALUES ('NYGOLD', 'NY金', 'GKAI', 'ドル/oz', 0.1, 1, 'FMetal', NULL, '1',
	'0', '0', '0', '0', '0', '0', '0', '1', '1', '1',
	'1', '0', 0, '0', NULL, 0, '01', NULL,
	4, NULL, 1, NULL, 'USDJPY', NULL, NULL, NULL, NULL,
	'0', 0);
INSERT INTO STOCK_M VALUES ('GOLDOP', '金オプション', 'GOPT', '円/g', 1, 0, 'FMetal', NULL, '1',
	'0', '0', '0', '0', '0', '0', '0', '0', '0', '1',
	'0', '0', 0, '0', 'GOLD', 50, '01', NULL,
	5, NULL, 1, NULL, NULL, NULL, NULL, NULL, NULL,
	'0', 0);
INSERT INTO STOCK_M VALUES ('SGOLD', '金現物', 'GGEN', '円/g', 1, 0, 'FMetal', NULL, '1',
	'0', '0', '0', '0', '0', '0', '0', '0', '0', '1',
	'0', '0', 0, '0', NULL, 0, '01', NULL,
	6, NULL, 1, NULL, NULL, NULL, NULL, NULL, NULL,
	'0', 0);
INSERT INTO STOCK_M VALUES ('LGOLD', 'ロンドン金', 'GGENK', 'ドル/oz', 0.05, 2, 'FMetal', NULL, '1',
	'0', '0', '0', '0', '0', '0', '0', '0', '0', '1',
	'0', '0', 0, '0', NULL, 0, '01', NULL,
	7, NULL, 1, NULL, 'USDJPY', NULL, NULL, NULL, NULL,
	'0', 0);
INSERT INTO STOCK_M VALUES ('USDJPY', '米ドル/円', 'GYEN', '円', 0.01, 2, NULL, NULL, '1',
	'0', '0', '0', '0', '0', '0', '0', '0', '0', '1',
	'0', '0', 0, '0', NULL, 0, NULL, NULL,
	8, NULL, 1, NULL, NULL, NULL, NULL, NULL, NULL,
	'0', 0);
INSERT INTO STOCK_M VALUES ('NK225', '日経平均', 'GIDX', '円', 0.5, 2, NULL, NULL, '1',
	'0', '0', '0', '0', '0', '0', '0', '0', '0', '1',
	'0', '0', 0, '0', NULL, 0, NULL, NULL,
	9, NULL, 1, NULL, NULL, NULL, NULL, NULL, NULL,
	'0', 0);
INSERT INTO CONTRACT_INFO VALUES ('NYGOLD', '202612', 1, 3, 1);
INSERT INTO CONTRACT_INFO VALUES ('NYGOLD', '202702', 2, 2, 1);
INSERT INTO CONTRACT_INFO VALUES ('NYGOLD', '202704', 3, 1, 1);
INSERT INTO CONTRACT_INFO VALUES ('GOLDOP', '202612', 1, 2, 1);
INSERT INTO CONTRACT_INFO VALUES ('GOLDOP', '202710', 2, 1, 1);
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '3', '304', 'NY金', '0', 0, 4, 1, '0', NULL, 'NYGOLD');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '3', '305', '金オプション', '0', 0, 5, 1, '0', NULL, 'GOLDOP');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '3', '306', '金現物', '0', 0, 6, 1, '0', NULL, 'SGOLD');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '3', '307', 'ロンドン金', '0', 0, 7, 1, '0', NULL, 'LGOLD');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '3', '308', '米ドル/円', '0', 0, 8, 1, '0', NULL, 'USDJPY');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '3', '309', '日経平均', '0', 0, 9, 1, '0', NULL, 'NK225');
-- five-level quotes are offered by contract month: only NY金 of these has months of its own
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '18', '1804', 'NY金', '0', 0, 4, 1, '0', NULL, 'NYGOLD');

-- snapshot groups ('fdialogue': also offered in the chart, ticker and stock-list dialogs)
INSERT INTO SNAP_SHOT_M VALUES ('SS01', 'fdialogue', '貴金属', 1, NULL);
INSERT INTO SNAP_SHOT_M VALUES ('SS02', 'fdialogue', '農産物', 2, NULL);
INSERT INTO SNAP_SHOT_LIST_M VALUES ('SS01', 'GOLD', 1, NULL);
INSERT INTO SNAP_SHOT_LIST_M VALUES ('SS01', 'PLAT', 2, NULL);
INSERT INTO SNAP_SHOT_LIST_M VALUES ('SS02', 'CORN', 1, NULL);

-- stock genres of the ticker and portfolio stock pickers (the code names them by genre_code)
INSERT INTO GENRE_M VALUES ('FMetal', '貴金属・非鉄');
INSERT INTO GENRE_M VALUES ('FGrain', '穀物');
INSERT INTO GENRE_SEARCH_M VALUES ('FMetal', 'TICKER', 1);
INSERT INTO GENRE_SEARCH_M VALUES ('FGrain', 'TICKER', 2);
INSERT INTO GENRE_SEARCH_M VALUES ('FMetal', 'PORTFOLIO', 1);
INSERT INTO GENRE_SEARCH_M VALUES ('FGrain', 'PORTFOLIO', 2);

INSERT INTO NEWS_GENRE_M VALUES ('01', '貴金属', NULL);
INSERT INTO NEWS_GENRE_M VALUES ('02', '農産物', NULL);

-- menus built from the database for group 'default' (menu_type '0', root parent_id '0'):
-- 2 snapshot (search_code = snap_shot_code), 3 price board and 18 five-level quotes (stock_code),
-- 5 news and 10 market news (news search code)
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '2', '201', '貴金属', '0', 0, 1, 1, '0', NULL, 'SS01');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '2', '202', '農産物', '0', 0, 2, 1, '0', NULL, 'SS02');
-- the snapshot views' context menu (menu_type '1', main_menu_id 2)
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '2', '211', '貴金属', '1', 0, 1, 1, '0', NULL, 'SS01');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '2', '212', '農産物', '1', 0, 2, 1, '0', NULL, 'SS02');
-- my portfolio P01 (a snapshot code not in SNAP_SHOT_M opens a portfolio; contract_month -1 = near)
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '2', '203', 'ﾏｲﾎﾟｰﾄﾌｫﾘｵ1', '0', 0, 3, 1, '0', NULL, 'P01');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '2', '213', 'ﾏｲﾎﾟｰﾄﾌｫﾘｵ1', '1', 0, 3, 1, '0', NULL, 'P01');
INSERT INTO PORTFOLIO_M VALUES ('P01', 'ﾏｲﾎﾟｰﾄﾌｫﾘｵ1');
INSERT INTO PORTFOLIO_LIST_M VALUES ('P01', 1, 'GOLD', -1);
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '3', '301', '金', '0', 0, 1, 1, '0', NULL, 'GOLD');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '3', '302', '白金', '0', 0, 2, 1, '0', NULL, 'PLAT');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '3', '303', 'とうもろこし', '0', 0, 3, 1, '0', NULL, 'CORN');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '18', '1801', '金', '0', 0, 1, 1, '0', NULL, 'GOLD');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '18', '1802', '白金', '0', 0, 2, 1, '0', NULL, 'PLAT');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '18', '1803', 'とうもろこし', '0', 0, 3, 1, '0', NULL, 'CORN');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '5', '501', '商品ニュース', '0', 0, 1, 1, '0', NULL, 'NEWS01');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '10', '1001', '商品市況', '0', 0, 1, 1, '0', NULL, 'NEWS01');
-- the news and market views' context menu (menu_type '1'): the items under each root row
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '5', '511', 'ニュース', '1', 0, 1, 1, '0', NULL, NULL);
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '5', '512', '商品ニュース', '1', 0, 1, 2, '511', NULL, 'NEWS01');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '10', '1011', '市況', '1', 0, 1, 1, '0', NULL, NULL);
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '10', '1012', '商品市況', '1', 0, 1, 2, '1011', NULL, 'NEWS01');
-- registered print's 市況 tab: its categories are the market menu's rows under parent_id '10002' (no such
-- menu row, so they stay off the menu; search_code = news genre code), its items the NEWS_CODE_M rows of
-- that genre (news_code = the market-news search code that the stand-in server serves)
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '10', '100021', '貴金属', '0', 0, 1, 2, '10002', NULL, '01');
INSERT INTO NEWS_CODE_M VALUES ('NEWS01', '商品市況', NULL, '01', NULL, NULL);
INSERT INTO NEWS_CODE_M VALUES ('all_sikyo', '貴金属市況', NULL, '01', NULL, NULL);
-- web views: 9 help, 12 convenience, 13 option (search_code = URL_M.url_code; the stand-in server has no such page)
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '9', '901', '操作説明', '0', 0, 1, 1, '0', NULL, 'uhelp');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '12', '1201', '天気予報', '0', 0, 1, 1, '0', NULL, 'uweather');
INSERT INTO FORM_MENU_SUB_MENU_M VALUES ('default', '13', '1301', 'インフォメーション', '0', 0, 1, 1, '0', NULL, 'uinfo');
INSERT INTO URL_M VALUES ('uhelp', 'http://127.0.0.1:17080/help', NULL);
INSERT INTO URL_M VALUES ('uweather', 'http://127.0.0.1:17080/weather', NULL);
INSERT INTO URL_M VALUES ('uinfo', 'http://127.0.0.1:17080/info', NULL);

-- colours (window_code, kind_code, item_code '1'..): price boards ('souba': zaraba, itayose), snapshot,
-- news, market news and ticker; DISP_COLOR_M, the user's colours, starts as a copy of the defaults
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '1', 0, 0, 0, 0, NULL, 0);	-- 文字
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '2', 255, 255, 255, 0, NULL, 0);	-- 背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '3', 128, 128, 128, 0, NULL, 0);	-- 枠線
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '4', 0, 0, 0, 0, NULL, 0);	-- 前日比(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '5', 255, 255, 255, 0, NULL, 0);	-- 反転数値(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '6', 128, 128, 128, 0, NULL, 0);	-- 反転背景(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '7', 255, 0, 0, 0, NULL, 0);	-- 前日比(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '8', 255, 255, 255, 0, NULL, 0);	-- 反転数値(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '9', 255, 0, 0, 0, NULL, 0);	-- 反転背景(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '10', 0, 0, 255, 0, NULL, 0);	-- 前日比(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '11', 255, 255, 255, 0, NULL, 0);	-- 反転数値(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '12', 0, 0, 255, 0, NULL, 0);	-- 反転背景(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '13', 192, 0, 0, 0, NULL, 0);	-- ストップ高
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '14', 0, 0, 192, 0, NULL, 0);	-- ストップ安
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '15', 0, 128, 0, 0, NULL, 0);	-- 為替
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '16', 255, 255, 255, 0, NULL, 0);	-- 為替反転の数値
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'zaraba', '17', 0, 128, 0, 0, NULL, 0);	-- 為替反転の背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '1', 0, 0, 0, 0, NULL, 0);	-- 文字
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '2', 255, 255, 255, 0, NULL, 0);	-- 背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '3', 128, 128, 128, 0, NULL, 0);	-- 枠線
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '4', 0, 0, 0, 0, NULL, 0);	-- 前日比(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '5', 255, 255, 255, 0, NULL, 0);	-- 反転数値(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '6', 128, 128, 128, 0, NULL, 0);	-- 反転背景(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '7', 255, 0, 0, 0, NULL, 0);	-- 前日比(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '8', 255, 255, 255, 0, NULL, 0);	-- 反転数値(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '9', 255, 0, 0, 0, NULL, 0);	-- 反転背景(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '10', 0, 0, 255, 0, NULL, 0);	-- 前日比(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '11', 255, 255, 255, 0, NULL, 0);	-- 反転数値(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '12', 0, 0, 255, 0, NULL, 0);	-- 反転背景(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '13', 192, 0, 0, 0, NULL, 0);	-- ストップ高
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '14', 0, 0, 192, 0, NULL, 0);	-- ストップ安
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '15', 0, 128, 0, 0, NULL, 0);	-- 為替
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '16', 255, 255, 255, 0, NULL, 0);	-- 為替反転の数値
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '17', 0, 128, 0, 0, NULL, 0);	-- 為替反転の背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'itayose', '18', 128, 128, 128, 0, NULL, 0);	-- 仮約定値
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '1', 0, 0, 0, 0, NULL, 0);	-- 文字
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '2', 255, 255, 255, 0, NULL, 0);	-- 背景
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '3', 0, 0, 0, 0, NULL, 0);	-- 前日比(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '4', 255, 255, 255, 0, NULL, 0);	-- 反転数値(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '5', 128, 128, 128, 0, NULL, 0);	-- 反転背景(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '6', 255, 0, 0, 0, NULL, 0);	-- 前日比(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '7', 255, 255, 255, 0, NULL, 0);	-- 反転数値(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '8', 255, 0, 0, 0, NULL, 0);	-- 反転背景(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '9', 0, 0, 255, 0, NULL, 0);	-- 前日比(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '10', 255, 255, 255, 0, NULL, 0);	-- 反転数値(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '11', 0, 0, 255, 0, NULL, 0);	-- 反転背景(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '12', 192, 0, 0, 0, NULL, 0);	-- ストップ高
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'snapshot', '13', 0, 0, 192, 0, NULL, 0);	-- ストップ安
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'news', '1', 0, 0, 0, 0, NULL, 0);	-- 窓文字
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'news', '2', 255, 255, 255, 0, NULL, 0);	-- 背景
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'news', '3', 255, 255, 255, 0, NULL, 0);	-- 上・下限項目
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'news', '4', 0, 0, 128, 0, NULL, 0);	-- 上・下限値
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'news', '5', 255, 0, 0, 0, NULL, 0);	-- アラートありヘッドライン
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'news', '6', 0, 0, 0, 0, NULL, 0);	-- アラートなしヘッドライン
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'market', '1', 0, 0, 0, 0, NULL, 0);	-- 窓文字
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'market', '2', 255, 255, 255, 0, NULL, 0);	-- 背景
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'market', '3', 255, 255, 255, 0, NULL, 0);	-- 上・下限項目
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'market', '4', 0, 0, 128, 0, NULL, 0);	-- 上・下限値
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'market', '5', 255, 0, 0, 0, NULL, 0);	-- アラートありヘッドライン
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'market', '6', 0, 0, 0, 0, NULL, 0);	-- アラートなしヘッドライン
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'ticker', '1', 0, 0, 0, 0, NULL, 0);	-- 背景
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'ticker', '2', 0, 0, 0, 0, NULL, 0);	-- 相場帯背景
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'ticker', '3', 0, 0, 0, 0, NULL, 0);	-- ニュース帯背景
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'ticker', '4', 255, 255, 0, 0, NULL, 0);	-- 固定銘柄
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'ticker', '5', 255, 255, 255, 0, NULL, 0);	-- ティッカー文字(通常)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'ticker', '6', 255, 64, 64, 0, NULL, 0);	-- ティッカー文字(上限アラート)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'ticker', '7', 64, 160, 255, 0, NULL, 0);	-- ティッカー文字(下限アラート)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'ticker', '8', 160, 160, 160, 0, NULL, 0);	-- ティッカー文字(過去アラート)
INSERT INTO DEFAULT_COLOR_M VALUES ('other', 'ticker', '9', 0, 255, 0, 0, NULL, 0);	-- ニュース
-- the other boards' colours: 現物 (also 海外現物), オプション, 為替 and 指数
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '1', 0, 0, 0, 0, NULL, 0);	-- 文字
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '2', 255, 255, 255, 0, NULL, 0);	-- 背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '3', 128, 128, 128, 0, NULL, 0);	-- 枠線
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '4', 0, 0, 0, 0, NULL, 0);	-- 前日比(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '5', 255, 255, 255, 0, NULL, 0);	-- 反転数値(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '6', 128, 128, 128, 0, NULL, 0);	-- 反転背景(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '7', 255, 0, 0, 0, NULL, 0);	-- 前日比(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '8', 255, 255, 255, 0, NULL, 0);	-- 反転数値(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '9', 255, 0, 0, 0, NULL, 0);	-- 反転背景(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '10', 0, 0, 255, 0, NULL, 0);	-- 前日比(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '11', 255, 255, 255, 0, NULL, 0);	-- 反転数値(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '12', 0, 0, 255, 0, NULL, 0);	-- 反転背景(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '13', 192, 0, 0, 0, NULL, 0);	-- ストップ高
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '14', 0, 0, 192, 0, NULL, 0);	-- ストップ安
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '15', 0, 128, 0, 0, NULL, 0);	-- 為替
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '16', 255, 255, 255, 0, NULL, 0);	-- 為替反転の数値
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'genbutu', '17', 0, 128, 0, 0, NULL, 0);	-- 為替反転の背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '1', 0, 0, 0, 0, NULL, 0);	-- 文字
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '2', 255, 255, 255, 0, NULL, 0);	-- 背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '3', 128, 128, 128, 0, NULL, 0);	-- 枠線
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '4', 0, 0, 0, 0, NULL, 0);	-- 前日比(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '5', 255, 255, 255, 0, NULL, 0);	-- 反転数値(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '6', 128, 128, 128, 0, NULL, 0);	-- 反転背景(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '7', 255, 0, 0, 0, NULL, 0);	-- 前日比(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '8', 255, 255, 255, 0, NULL, 0);	-- 反転数値(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '9', 255, 0, 0, 0, NULL, 0);	-- 反転背景(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '10', 0, 0, 255, 0, NULL, 0);	-- 前日比(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '11', 255, 255, 255, 0, NULL, 0);	-- 反転数値(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '12', 0, 0, 255, 0, NULL, 0);	-- 反転背景(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '13', 192, 0, 0, 0, NULL, 0);	-- ストップ高
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '14', 0, 0, 192, 0, NULL, 0);	-- ストップ安
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '15', 255, 128, 0, 0, NULL, 0);	-- ATMの枠線
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '16', 0, 128, 0, 0, NULL, 0);	-- 為替
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '17', 255, 255, 255, 0, NULL, 0);	-- 為替反転の数値
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'option', '18', 0, 128, 0, 0, NULL, 0);	-- 為替反転の背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'kawase', '1', 0, 0, 0, 0, NULL, 0);	-- 価格
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'kawase', '2', 255, 255, 255, 0, NULL, 0);	-- 背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'kawase', '3', 128, 128, 128, 0, NULL, 0);	-- 枠線
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'kawase', '4', 0, 0, 0, 0, NULL, 0);	-- レート
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'kawase', '5', 128, 128, 128, 0, NULL, 0);	-- 反転背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '1', 0, 0, 0, 0, NULL, 0);	-- 文字
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '2', 255, 255, 255, 0, NULL, 0);	-- 背景
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '3', 128, 128, 128, 0, NULL, 0);	-- 枠線
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '4', 0, 0, 0, 0, NULL, 0);	-- 前日比(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '5', 255, 255, 255, 0, NULL, 0);	-- 反転数値(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '6', 128, 128, 128, 0, NULL, 0);	-- 反転背景(変わらず)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '7', 255, 0, 0, 0, NULL, 0);	-- 前日比(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '8', 255, 255, 255, 0, NULL, 0);	-- 反転数値(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '9', 255, 0, 0, 0, NULL, 0);	-- 反転背景(プラス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '10', 0, 0, 255, 0, NULL, 0);	-- 前日比(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '11', 255, 255, 255, 0, NULL, 0);	-- 反転数値(マイナス)
INSERT INTO DEFAULT_COLOR_M VALUES ('souba', 'sisu', '12', 0, 0, 255, 0, NULL, 0);	-- 反転背景(マイナス)
INSERT INTO DISP_COLOR_M SELECT * FROM DEFAULT_COLOR_M;
