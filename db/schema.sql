-- The tables, columns and procedures that the site's SQL names (Oracle DDL, run in sql_mode=ORACLE).
SET sql_mode=ORACLE;

CREATE TABLE IF NOT EXISTS init (code VARCHAR2(50) PRIMARY KEY, info_str VARCHAR2(2000), info_int NUMBER(10));

-- 鲁班接口可以操作的表
CREATE TABLE IF NOT EXISTS plb_mapped_pc (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_mapped_wbs (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_mapped_cbs (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_mapped_project (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_mapped_resource (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_operdata_qdlib (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_operdata_qditem (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_operdata_delib (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_operdata_de (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_operdata_face (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_mapped_unit (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS plb_mapped_cbs_pc (id NUMBER(16) PRIMARY KEY, code VARCHAR2(100), name VARCHAR2(200));

-- sp_getsequence_ext: 为表预留 as_number 个主键, 返回新的最大主键
CREATE TABLE IF NOT EXISTS sequence_ext (table_name VARCHAR2(100) PRIMARY KEY, max_key NUMBER(16) NOT NULL);
DELIMITER //
CREATE OR REPLACE PROCEDURE sp_getsequence_ext(as_tablename IN VARCHAR2, as_number IN NUMBER, as_maxkey IN OUT NUMBER) AS
BEGIN
  INSERT INTO sequence_ext (table_name, max_key) VALUES (LOWER(as_tablename), as_number)
    ON DUPLICATE KEY UPDATE max_key = max_key + as_number;
  SELECT max_key INTO as_maxkey FROM sequence_ext WHERE table_name = LOWER(as_tablename);
END;
//
DELIMITER ;
