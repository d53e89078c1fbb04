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

-- 合同、项目
CREATE TABLE IF NOT EXISTS cnt_m (code VARCHAR2(50) PRIMARY KEY, bill_no VARCHAR2(50), bill_dt DATE, title VARCHAR2(200), comp_no VARCHAR2(50),
  cnt_org_sum NUMBER(18,2), cnt_sum NUMBER(18,2), rec_comp VARCHAR2(100), sen_comp VARCHAR2(100), v_flg VARCHAR2(10), cm_comp VARCHAR2(100),
  own_emp VARCHAR2(50), own_dt DATE, oth_emp VARCHAR2(50), oth_dt DATE, descript VARCHAR2(500), sta VARCHAR2(10), con_type VARCHAR2(50),
  pc VARCHAR2(50), valid_start DATE, valid_end DATE, updatedatetime DATE);
CREATE TABLE IF NOT EXISTS cnt_suggestion (bill_no VARCHAR2(50), emp VARCHAR2(50), dt DATE, opinion VARCHAR2(2000));
CREATE TABLE IF NOT EXISTS project_table (pc VARCHAR2(50) PRIMARY KEY, project_name VARCHAR2(200), ab VARCHAR2(50), descript VARCHAR2(500),
  company_name VARCHAR2(50), project_address VARCHAR2(200), start_date DATE, end_date DATE, job_phone VARCHAR2(50), job_tax VARCHAR2(50),
  province VARCHAR2(50), region VARCHAR2(50), country VARCHAR2(50), approx_contract NUMBER(18,2), project_exe VARCHAR2(50),
  project_manager VARCHAR2(50), project_architect VARCHAR2(50), construction_manager VARCHAR2(50), superintendent VARCHAR2(50),
  contract_type VARCHAR2(50), owner VARCHAR2(100), owner_address VARCHAR2(200), architect VARCHAR2(100), stat VARCHAR2(10),
  cat_id VARCHAR2(50), eps_id VARCHAR2(50), cnt_amt NUMBER(18,2), updatedatetime DATE);
CREATE TABLE IF NOT EXISTS enterprise (compno VARCHAR2(50) PRIMARY KEY, def_str1 VARCHAR2(200));
CREATE TABLE IF NOT EXISTS stat (stat VARCHAR2(10) PRIMARY KEY, descript VARCHAR2(100));
CREATE TABLE IF NOT EXISTS stats (stat VARCHAR2(10) PRIMARY KEY, descript VARCHAR2(100));
CREATE TABLE IF NOT EXISTS cnt_type (code VARCHAR2(50) PRIMARY KEY, type VARCHAR2(100));
CREATE TABLE IF NOT EXISTS fg_orglist (ocode VARCHAR2(50) PRIMARY KEY, oname VARCHAR2(200));
CREATE TABLE IF NOT EXISTS eps (id VARCHAR2(50) PRIMARY KEY, eps_name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS region (region VARCHAR2(50) PRIMARY KEY, regionname VARCHAR2(200));
CREATE TABLE IF NOT EXISTS org (org_id VARCHAR2(50) PRIMARY KEY, org_name VARCHAR2(200));
CREATE TABLE IF NOT EXISTS dept (ocode VARCHAR2(50) PRIMARY KEY, synchro_deptno VARCHAR2(50));
CREATE TABLE IF NOT EXISTS secuser (logid VARCHAR2(50) PRIMARY KEY, u_name VARCHAR2(100), keyinfo VARCHAR2(100), keystartdate DATE, keyenddate DATE);

-- WBS、CBS、成本项
CREATE TABLE IF NOT EXISTS bd_wbs (pc VARCHAR2(50), wbs_code VARCHAR2(50), description VARCHAR2(200), updatedatetime DATE);
CREATE TABLE IF NOT EXISTS bd_cbs (cbsid VARCHAR2(50) PRIMARY KEY, cbs_code VARCHAR2(50), cbs_name VARCHAR2(200), updatedatetime DATE);
CREATE TABLE IF NOT EXISTS bd_pc_cbs (pc VARCHAR2(50), cbsid VARCHAR2(50));
CREATE TABLE IF NOT EXISTS ays_item_d (code VARCHAR2(50) PRIMARY KEY, pc VARCHAR2(50), itemtype VARCHAR2(50), itemno VARCHAR2(50), itemname VARCHAR2(200));

-- 成本归集
CREATE TABLE IF NOT EXISTS ays_act_m (code VARCHAR2(50) PRIMARY KEY, rel_table VARCHAR2(50), pc VARCHAR2(50), bill_dt DATE);
CREATE TABLE IF NOT EXISTS ays_cost_m (code VARCHAR2(50) PRIMARY KEY, ocode VARCHAR2(50), pc VARCHAR2(50), bill_dt DATE);
CREATE TABLE IF NOT EXISTS ays_cost_d (p_code VARCHAR2(50), bill_type VARCHAR2(10), item_code VARCHAR2(50), act_amt NUMBER(18,2), month_amt NUMBER(18,2));

-- 工作流、预警消息
CREATE TABLE IF NOT EXISTS mail_m (code VARCHAR2(20) PRIMARY KEY, workflow_code VARCHAR2(50), workflow_node_code VARCHAR2(50),
  workflow_nodeele_code VARCHAR2(50), user_code VARCHAR2(50), to_emp VARCHAR2(50), initiator VARCHAR2(50), bill_type VARCHAR2(50),
  bill_code VARCHAR2(50), node_des VARCHAR2(200), priority VARCHAR2(10), rec_dt DATE, act_dt DATE, description VARCHAR2(500),
  complete_flag VARCHAR2(1), read_flag NUMBER(1), idea_des VARCHAR2(500), url VARCHAR2(500), insert_flg VARCHAR2(20));
CREATE TABLE IF NOT EXISTS wf_workflow (workflow_code VARCHAR2(50) PRIMARY KEY, description VARCHAR2(200), sta_dt DATE, initiator VARCHAR2(50), sta NUMBER(2));
CREATE TABLE IF NOT EXISTS wf_workflow_node (workflow_code VARCHAR2(50), workflow_node_code VARCHAR2(50));
CREATE TABLE IF NOT EXISTS wf_workflow_node_ele (workflow_code VARCHAR2(50), workflow_node_code VARCHAR2(50), workflow_nodeele_code VARCHAR2(50),
  action VARCHAR2(50), function_type NUMBER(2), class_no VARCHAR2(50), rec_dt DATE);
CREATE TABLE IF NOT EXISTS wf_action (action_id VARCHAR2(50) PRIMARY KEY);
CREATE TABLE IF NOT EXISTS remind_msg (code VARCHAR2(20) PRIMARY KEY, to_dt DATE, title VARCHAR2(200), descript VARCHAR2(2000), acco_no VARCHAR2(50),
  key_id1 VARCHAR2(50), ocode VARCHAR2(50), url VARCHAR2(500), insert_flg VARCHAR2(20));
CREATE TABLE IF NOT EXISTS remind_msg_d (code VARCHAR2(20), read_flag NUMBER(1), userid VARCHAR2(50), ocode VARCHAR2(50));

-- 附件、公告
CREATE TABLE IF NOT EXISTS asr_info (bill_code VARCHAR2(50), attachcode VARCHAR2(50), asr_name VARCHAR2(200), remarks VARCHAR2(500));
CREATE TABLE IF NOT EXISTS attach (code VARCHAR2(50) PRIMARY KEY, doc_filename VARCHAR2(200), attach BLOB);
CREATE TABLE IF NOT EXISTS bg_pub_info_m (code VARCHAR2(50) PRIMARY KEY, title VARCHAR2(200), issuance_dt DATE, rec_no VARCHAR2(2000),
  info_att VARCHAR2(1), fill VARCHAR2(50), issuance_sta VARCHAR2(1), read_sum NUMBER(10));

-- 指标
CREATE TABLE IF NOT EXISTS eppact (pc VARCHAR2(50), milestone NUMBER(10));
CREATE TABLE IF NOT EXISTS proj_collecting (pc VARCHAR2(50), ocode VARCHAR2(50), pccourse VARCHAR2(10));
CREATE TABLE IF NOT EXISTS p_form0000066095_m (code VARCHAR2(50) PRIMARY KEY, pc VARCHAR2(50), org_id VARCHAR2(50), bill_dt DATE);
CREATE TABLE IF NOT EXISTS p_form0000173029_m (code VARCHAR2(50) PRIMARY KEY, pc VARCHAR2(50), org_id VARCHAR2(50), bill_dt DATE);
CREATE TABLE IF NOT EXISTS p_form0000173029_d (m_code VARCHAR2(50));
CREATE TABLE IF NOT EXISTS p_form0000175909_m (code VARCHAR2(50) PRIMARY KEY, pc VARCHAR2(50), org_id VARCHAR2(50), bill_dt DATE);
CREATE TABLE IF NOT EXISTS p_form0000114641_m (code VARCHAR2(50) PRIMARY KEY, pc VARCHAR2(50), org_id VARCHAR2(50), bill_dt DATE);
CREATE TABLE IF NOT EXISTS p_form0000114641_d (m_code VARCHAR2(50), ddlbcol_4 VARCHAR2(50));
CREATE TABLE IF NOT EXISTS p_form0000106462_m (code VARCHAR2(50) PRIMARY KEY, pc VARCHAR2(50), org_id VARCHAR2(50), bill_dt DATE);

-- 档案: 归档文件
CREATE TABLE IF NOT EXISTS file_pige_files (code VARCHAR2(50) PRIMARY KEY, bill_title VARCHAR2(200), source_code VARCHAR2(50), pigeroll_code VARCHAR2(50));

-- 权限: USB身份验证
CREATE TABLE IF NOT EXISTS security_users (name VARCHAR2(50) PRIMARY KEY, usb VARCHAR2(1));
CREATE TABLE IF NOT EXISTS security_groupings (group_name VARCHAR2(50), user_name VARCHAR2(50));

-- 自定义报表目录, 视频会议License
CREATE TABLE IF NOT EXISTS report_level (code VARCHAR2(50) PRIMARY KEY, name VARCHAR2(200), parent_code VARCHAR2(50), userid VARCHAR2(50));
CREATE TABLE IF NOT EXISTS visualmeeting_license (customer_key VARCHAR2(100) PRIMARY KEY, license VARCHAR2(500));
