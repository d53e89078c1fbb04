-- What Oracle has and MariaDB lacks: to_date(text, format). It reads the texts the site passes
-- (DateTime.ToString() under zh-CN, '2026/12/1 9:05:00', and '2026-12-01', '2026-12-01 09:05:00').
SET sql_mode=ORACLE;
DELIMITER //
CREATE OR REPLACE FUNCTION to_date(text VARCHAR2, format VARCHAR2) RETURN DATE DETERMINISTIC AS
BEGIN
  RETURN CAST(REPLACE(text, '/', '-') AS DATETIME);
END;
//
DELIMITER ;
