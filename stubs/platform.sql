-- Tables that only the platform stand-ins (stubs/Platform) read or write.
SET sql_mode=ORACLE;
