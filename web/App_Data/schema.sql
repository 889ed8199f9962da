-- Schema and seed for the CRM database (SQLite, standing in for the Access file).
-- Run: sqlite3 crm.db < schema.sql
-- Tree tables (tbtype, tbcity, tbbranch, tbmerchant_sort): text ids, three characters a level,
-- _03 parent id ('root' at the top), _04 leaf flag (1 leaf, 0 has children).

-- Dictionary: _05 sort order, _06 time added.
CREATE TABLE IF NOT EXISTS tbtype (
  type_01 TEXT PRIMARY KEY,
  type_02 TEXT,
  type_03 TEXT,
  type_04 INTEGER DEFAULT 1,
  type_05 INTEGER DEFAULT 0,
  type_06 DATETIME DEFAULT (datetime('now','localtime'))
);

-- Areas.
CREATE TABLE IF NOT EXISTS tbcity (
  city_01 TEXT PRIMARY KEY,
  city_02 TEXT,
  city_03 TEXT,
  city_04 INTEGER DEFAULT 1,
  city_05 INTEGER DEFAULT 0
);

-- Departments: _05 is a comma list of rights (",a,b,").
CREATE TABLE IF NOT EXISTS tbbranch (
  branch_01 TEXT PRIMARY KEY,
  branch_02 TEXT,
  branch_03 TEXT,
  branch_04 INTEGER DEFAULT 1,
  branch_05 TEXT
);

-- Product categories: _05 is a comma list of brand ids (tbtype 090...).
CREATE TABLE IF NOT EXISTS tbmerchant_sort (
  merchant_sort_01 TEXT PRIMARY KEY,
  merchant_sort_02 TEXT,
  merchant_sort_03 TEXT,
  merchant_sort_04 INTEGER DEFAULT 1,
  merchant_sort_05 TEXT
);

-- Staff: _02 account (login), _04 encrypted password, _05 registered, _18 in duty (<>0).
CREATE TABLE IF NOT EXISTS tbuser (
  user_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  user_02 TEXT,
  user_03 TEXT,
  user_04 TEXT,
  user_05 DATETIME DEFAULT (datetime('now','localtime')),
  user_06 TEXT,
  user_07 TEXT,
  user_08 TEXT,
  user_09 TEXT,
  user_10 TEXT,
  user_11 TEXT,
  user_12 TEXT,
  user_13 TEXT,
  user_14 TEXT,
  user_15 TEXT,
  user_16 TEXT,
  user_17 TEXT,
  user_18 INTEGER DEFAULT 0,
  user_19 TEXT,
  user_20 TEXT,
  city_01 TEXT,
  branch_01 TEXT
);

-- Clients: _13 time entered, _101 company, _104 kind (e.g. 潜在客户).
CREATE TABLE IF NOT EXISTS tbclient (
  client_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  client_02 TEXT,
  client_03 TEXT,
  client_04 TEXT,
  client_05 TEXT,
  client_06 TEXT,
  client_07 TEXT,
  client_08 TEXT,
  client_09 TEXT,
  client_10 TEXT,
  client_11 TEXT,
  client_12 TEXT,
  client_13 DATETIME DEFAULT (datetime('now','localtime')),
  client_14 TEXT,
  client_15 TEXT,
  client_101 TEXT,
  client_102 TEXT,
  client_103 TEXT,
  client_104 TEXT,
  client_105 TEXT,
  client_106 TEXT,
  client_107 TEXT,
  client_108 TEXT,
  city_01 TEXT
);

-- Client contacts.
CREATE TABLE IF NOT EXISTS tbclient_linkman (
  client_linkman_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  client_linkman_02 TEXT,
  client_linkman_03 TEXT,
  client_linkman_04 TEXT,
  client_linkman_05 TEXT,
  client_linkman_06 DATETIME,
  client_linkman_07 TEXT,
  client_linkman_08 TEXT,
  client_linkman_09 TEXT,
  client_linkman_10 TEXT,
  client_linkman_11 TEXT,
  client_linkman_12 TEXT,
  client_linkman_13 TEXT,
  client_linkman_14 TEXT,
  client_linkman_15 TEXT,
  client_01 INTEGER
);

-- Contact log: _04/_05 times, _12 '是' when waiting.
CREATE TABLE IF NOT EXISTS tbclient_linklog (
  client_linklog_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  client_linklog_02 TEXT,
  client_linklog_03 TEXT,
  client_linklog_04 DATETIME,
  client_linklog_05 DATETIME,
  client_linklog_06 TEXT,
  client_linklog_07 TEXT,
  client_linklog_08 TEXT,
  client_linklog_09 TEXT,
  client_linklog_10 TEXT,
  client_linklog_11 TEXT,
  client_linklog_12 TEXT,
  client_01 INTEGER
);

-- Return visits: _06 state ('已处理'), _07 contact time, _08 handled time.
CREATE TABLE IF NOT EXISTS tbclient_call (
  client_call_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  client_call_02 TEXT,
  client_call_03 TEXT,
  client_call_04 TEXT,
  client_call_05 TEXT,
  client_call_06 TEXT,
  client_call_07 DATETIME,
  client_call_08 DATETIME,
  client_call_09 TEXT,
  client_01 INTEGER
);

-- Contracts: _07 signed, _09 time entered, _11 amount, _12 file, _13 date.
CREATE TABLE IF NOT EXISTS tbpact (
  pact_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  pact_02 TEXT,
  pact_03 TEXT,
  pact_04 TEXT,
  pact_05 TEXT,
  pact_06 TEXT,
  pact_07 DATETIME,
  pact_08 TEXT,
  pact_09 DATETIME DEFAULT (datetime('now','localtime')),
  pact_10 TEXT,
  pact_11 DECIMAL,
  pact_12 TEXT,
  pact_13 DATETIME,
  client_01 INTEGER
);

-- Sales chances: _03 time entered, _09 found, _11 expected amount.
CREATE TABLE IF NOT EXISTS tbhap (
  hap_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  hap_02 TEXT,
  hap_03 DATETIME DEFAULT (datetime('now','localtime')),
  hap_04 TEXT,
  hap_05 TEXT,
  hap_07 TEXT,
  hap_08 TEXT,
  hap_09 DATETIME,
  hap_10 TEXT,
  hap_11 DECIMAL,
  hap_12 TEXT,
  hap_13 TEXT,
  hap_14 TEXT,
  hap_15 TEXT,
  hap_16 TEXT,
  client_01 INTEGER
);

-- Products: _10/_11 prices, _12 '可销售', _13 picture, _16 time entered.
CREATE TABLE IF NOT EXISTS tbmerchant (
  merchant_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  merchant_02 TEXT,
  merchant_03 TEXT,
  merchant_04 TEXT,
  merchant_05 TEXT,
  merchant_06 TEXT,
  merchant_07 TEXT,
  merchant_08 TEXT,
  merchant_09 TEXT,
  merchant_10 DECIMAL,
  merchant_11 DECIMAL,
  merchant_12 TEXT,
  merchant_13 TEXT,
  merchant_14 TEXT,
  merchant_15 TEXT,
  merchant_16 DATETIME DEFAULT (datetime('now','localtime')),
  merchant_sort_01 TEXT,
  type_01 TEXT
);

-- Orders: _02 serial, _07 sold, _15 paid, _17 money received, _18 time entered.
CREATE TABLE IF NOT EXISTS tborder (
  order_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  order_02 TEXT,
  order_03 TEXT,
  order_04 TEXT,
  order_05 TEXT,
  order_06 TEXT,
  order_07 DATETIME,
  order_08 TEXT,
  order_09 TEXT,
  order_10 TEXT,
  order_11 TEXT,
  order_12 TEXT,
  order_13 TEXT,
  order_14 TEXT,
  order_15 DECIMAL,
  order_16 TEXT,
  order_17 DATETIME,
  order_18 DATETIME DEFAULT (datetime('now','localtime')),
  client_01 INTEGER,
  user_01 INTEGER
);

-- Order lines: _03 quantity, _04 price, _05 amount, _06 time entered, _07 category, _08 brand.
-- user_01 is text: a line being drafted holds the user id, the page sets it to '' on save.
CREATE TABLE IF NOT EXISTS tborder_list (
  order_list_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  order_list_02 TEXT,
  order_list_03 INTEGER DEFAULT 0,
  order_list_04 DECIMAL DEFAULT 0,
  order_list_05 DECIMAL DEFAULT 0,
  order_list_06 DATETIME DEFAULT (datetime('now','localtime')),
  order_list_07 TEXT,
  order_list_08 TEXT,
  order_01 INTEGER,
  merchant_01 INTEGER DEFAULT 0,
  user_01 TEXT
);

-- Notices: _05 time, _06/_08 recipient ids (",1,2,"), _07 ids not yet read, _10 attachment.
CREATE TABLE IF NOT EXISTS tbmessage (
  message_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  message_02 TEXT,
  message_03 TEXT,
  message_04 TEXT,
  message_05 DATETIME DEFAULT (datetime('now','localtime')),
  message_06 TEXT,
  message_07 TEXT,
  message_08 TEXT,
  message_09 TEXT,
  message_10 TEXT,
  user_01 INTEGER
);

-- Knowledge: _03 time, _06 a number.
CREATE TABLE IF NOT EXISTS tbknow (
  know_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  know_02 TEXT,
  know_03 DATETIME DEFAULT (datetime('now','localtime')),
  know_04 TEXT,
  know_05 TEXT,
  know_06 INTEGER DEFAULT 0,
  type_01 TEXT
);

-- Documents: _03 time entered, _04 date, _06 type name, _08 downloads, _09 file.
CREATE TABLE IF NOT EXISTS tbfile (
  file_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  file_02 TEXT,
  file_03 DATETIME DEFAULT (datetime('now','localtime')),
  file_04 DATETIME,
  file_05 TEXT,
  file_06 TEXT,
  file_07 TEXT,
  file_08 INTEGER DEFAULT 0,
  file_09 TEXT
);

-- Work plans: _03 time entered, _07 planned time.
CREATE TABLE IF NOT EXISTS tbplan (
  plan_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  plan_02 TEXT,
  plan_03 DATETIME DEFAULT (datetime('now','localtime')),
  plan_04 TEXT,
  plan_05 TEXT,
  plan_07 DATETIME,
  branch_01 TEXT,
  user_01 INTEGER
);

-- SMS phrases.
CREATE TABLE IF NOT EXISTS tbphrase (
  phrase_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  phrase_02 TEXT
);

-- Operation log.
CREATE TABLE IF NOT EXISTS tbhistory (
  history_01 INTEGER PRIMARY KEY AUTOINCREMENT,
  history_02 TEXT,
  history_03 TEXT,
  history_04 DATETIME DEFAULT (datetime('now','localtime'))
);

-- Outside interfaces, one row each ('001'..'004'); the settings page creates the rows.
CREATE TABLE IF NOT EXISTS tbinterface (
  interface_01 TEXT PRIMARY KEY,
  interface_02 TEXT,
  interface_03 TEXT,
  interface_04 TEXT,
  interface_05 TEXT,
  interface_06 TEXT
);

-- Seed -------------------------------------------------------------------------------------

INSERT OR IGNORE INTO tbcity (city_01, city_02, city_03, city_04, city_05) VALUES
  ('01', '北京', 'root', 0, 1),
  ('01001', '朝阳区', '01', 1, 1),
  ('01002', '海淀区', '01', 1, 2);

INSERT OR IGNORE INTO tbbranch (branch_01, branch_02, branch_03, branch_04, branch_05) VALUES
  ('01', '总部', 'root', 0, ''),
  ('0101', '销售部', '01', 1, '');

-- Admin account; the password placeholder is replaced by its encrypted value.
INSERT INTO tbuser (user_02, user_03, user_04, user_06, user_18, city_01, branch_01)
  SELECT 'admin', '管理员', '6Ix91RvQ8TI=', '男', 1, '01', '01'
  WHERE NOT EXISTS (SELECT 1 FROM tbuser WHERE user_02 = 'admin');

-- Dictionary roots, each followed by its entries.
INSERT OR IGNORE INTO tbtype (type_01, type_02, type_03, type_04, type_05) VALUES
  ('01', '文件类型', 'root', 0, 1),
  ('01001', '公司制度', '01', 1, 1),
  ('01002', '产品资料', '01', 1, 2),
  ('01003', '合同范本', '01', 1, 3),
  ('02', '知识分类', 'root', 0, 2),
  ('02001', '产品知识', '02', 1, 1),
  ('02002', '销售技巧', '02', 1, 2),
  ('02003', '常见问题', '02', 1, 3),
  ('03', '客户类型', 'root', 0, 3),
  ('03001', '潜在客户', '03', 1, 1),
  ('03002', '意向客户', '03', 1, 2),
  ('03003', '成交客户', '03', 1, 3),
  ('03004', '重要客户', '03', 1, 4),
  ('04', '行业', 'root', 0, 4),
  ('04001', '制造业', '04', 1, 1),
  ('04002', '商贸', '04', 1, 2),
  ('04003', '信息技术', '04', 1, 3),
  ('04004', '服务业', '04', 1, 4),
  ('05', '客户阶段', 'root', 0, 5),
  ('05001', '初次接触', '05', 1, 1),
  ('05002', '需求确认', '05', 1, 2),
  ('05003', '报价谈判', '05', 1, 3),
  ('05004', '签约成交', '05', 1, 4),
  ('06', '客户来源', 'root', 0, 6),
  ('06001', '电话营销', '06', 1, 1),
  ('06002', '网络推广', '06', 1, 2),
  ('06003', '客户介绍', '06', 1, 3),
  ('06004', '展会', '06', 1, 4),
  ('08', '公告类型', 'root', 0, 8),
  ('08001', '通知', '08', 1, 1),
  ('08002', '公告', '08', 1, 2),
  ('08003', '制度', '08', 1, 3),
  ('09', '品牌', 'root', 0, 9),
  ('09001', '自有品牌', '09', 1, 1),
  ('09002', '代理品牌', '09', 1, 2),
  ('10', '单位', 'root', 0, 10),
  ('10001', '个', '10', 1, 1),
  ('10002', '台', '10', 1, 2),
  ('10003', '套', '10', 1, 3),
  ('10004', '件', '10', 1, 4),
  ('11', '付款方式', 'root', 0, 11),
  ('11001', '现金', '11', 1, 1),
  ('11002', '银行转账', '11', 1, 2),
  ('11003', '支票', '11', 1, 3),
  ('12', '发票类型', 'root', 0, 12),
  ('12001', '普通发票', '12', 1, 1),
  ('12002', '增值税发票', '12', 1, 2),
  ('12003', '不开发票', '12', 1, 3),
  ('13', '机会阶段', 'root', 0, 13),
  ('13001', '初步接触', '13', 1, 1),
  ('13002', '需求分析', '13', 1, 2),
  ('13003', '方案报价', '13', 1, 3),
  ('13004', '商务谈判', '13', 1, 4),
  ('14', '机会来源', 'root', 0, 14),
  ('14001', '客户来电', '14', 1, 1),
  ('14002', '网络', '14', 1, 2),
  ('14003', '老客户介绍', '14', 1, 3),
  ('15', '机会状态', 'root', 0, 15),
  ('15001', '跟踪', '15', 1, 1),
  ('15002', '成功', '15', 1, 2),
  ('15003', '失败', '15', 1, 3),
  ('15004', '搁置', '15', 1, 4),
  ('16', '联系方式', 'root', 0, 16),
  ('16001', '电话', '16', 1, 1),
  ('16002', '上门拜访', '16', 1, 2),
  ('16003', '电子邮件', '16', 1, 3),
  ('16004', '短信', '16', 1, 4),
  ('17', '合同类型', 'root', 0, 17),
  ('17001', '销售合同', '17', 1, 1),
  ('17002', '采购合同', '17', 1, 2),
  ('17003', '服务合同', '17', 1, 3);

-- One product category (root) with a child; _05 lists the brands it may use.
INSERT OR IGNORE INTO tbmerchant_sort (merchant_sort_01, merchant_sort_02, merchant_sort_03, merchant_sort_04, merchant_sort_05) VALUES
  ('01', '办公设备', 'root', 0, ',09001,09002,'),
  ('01001', '打印机', '01', 1, ',09001,09002,');
