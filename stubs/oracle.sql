-- What Oracle has and MariaDB lacks: to_date(text, format). It reads the texts the site passes
-- (DateTime.ToString() under zh-CN, '2026/12/1 9:05:00', and '2026-12-01', '2026-12-01 09:05:00').
SET sql_mode=ORACLE;
DELIMITER //
CREATE OR REPLACE FUNCTION to_date(text VARCHAR2, format VARCHAR2) RETURN DATE DETERMINISTIC AS
  d DATE := CAST(REPLACE(text, '/', '-') AS DATETIME);
BEGIN
  -- as on Oracle: an empty text is NULL, any other text that is not a date is an error
  IF d IS NULL AND text <> '' THEN
    SIGNAL SQLSTATE '22007' SET MESSAGE_TEXT = 'to_date: not a date';
  END IF;
  RETURN d;
END;
//
DELIMITER ;
