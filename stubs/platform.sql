-- Tables that only the platform stand-ins (stubs/Platform) read or write.
SET sql_mode=ORACLE;

-- 条码规则: 业务类型绑定的规则(Create/Confirm), 规则的固定前缀与各字段长度
CREATE TABLE IF NOT EXISTS barcode_rule (rule_code VARCHAR2(50) PRIMARY KEY, prefix VARCHAR2(50));
CREATE TABLE IF NOT EXISTS barcode_rule_field (rule_code VARCHAR2(50), seq NUMBER(5), field_code VARCHAR2(50), field_len NUMBER(5));
CREATE TABLE IF NOT EXISTS barcode_biz_rule (biz_type VARCHAR2(50), relation VARCHAR2(10), rule_code VARCHAR2(50));

-- 物料序列号: 是否序列号管理, 最后一个序列号
CREATE TABLE IF NOT EXISTS item_serial (itemno VARCHAR2(50) PRIMARY KEY, serial_flag VARCHAR2(1), last_no NUMBER(16) DEFAULT 0);

-- 函数: 编码及其SQL(参数 @arg1, @arg2, ...)
CREATE TABLE IF NOT EXISTS func_def (func_code VARCHAR2(50) PRIMARY KEY, func_sql VARCHAR2(4000));

-- 短信: M3 与 C6 系统的待发短信
CREATE TABLE IF NOT EXISTS m3_sms (bustype VARCHAR2(50), sender VARCHAR2(50), receiver VARCHAR2(50), context VARCHAR2(2000), func VARCHAR2(50), mobileno VARCHAR2(50));
CREATE TABLE IF NOT EXISTS c6_sms (bustype VARCHAR2(50), tel VARCHAR2(50), username VARCHAR2(50), content VARCHAR2(2000), touser VARCHAR2(50), totel VARCHAR2(50), subtime VARCHAR2(50));
