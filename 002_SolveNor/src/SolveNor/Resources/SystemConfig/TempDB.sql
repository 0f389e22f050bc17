-- Template of the per-presentation database (Access TempDB.mdb in the product), as SQLite text for the Jet stand-in.
-- The build turns it into TempDB.mdb with sqlite3 (MakeTempDB.targets). Text compares case-insensitively as in Jet.
-- GlobalInfo.UpdateDB upgrades a copy: it adds the topic type 'Text', the table ST_Response2 and its column R_Score.
PRAGMA foreign_keys=ON;
CREATE TABLE ST_TopicType (TT_ID varchar(255) COLLATE NOCASE NOT NULL PRIMARY KEY, TT_Code integer, TT_Note varchar(255));
INSERT INTO ST_TopicType (TT_ID, TT_Code, TT_Note) VALUES ('Slide', 0, '幻灯片'), ('SignIn', 1, '签到'), ('Group', 2, '分组'),
  ('Choice', 3, '选择'), ('Judge', 4, '判断'), ('Order', 5, '排序'), ('Number', 6, '数字'), ('Vote', 7, '投票'),
  ('Grade', 8, '评分'), ('Score', 9, '打分'), ('Poll', 10, '选举');
CREATE TABLE ST_Topic (T_ID varchar(255) COLLATE NOCASE NOT NULL PRIMARY KEY, TT_ID varchar(255) COLLATE NOCASE REFERENCES ST_TopicType (TT_ID),
  T_Index integer, T_Title text COLLATE NOCASE, T_Name varchar(255) COLLATE NOCASE);
CREATE TABLE ST_TopicPar (TP_ID integer PRIMARY KEY AUTOINCREMENT, T_ID varchar(255) COLLATE NOCASE, TP_Name varchar(255) COLLATE NOCASE,
  TP_Value text COLLATE NOCASE);
CREATE INDEX ARS_TopicParT_ID ON ST_TopicPar (T_ID);
CREATE TABLE ST_RosterRow (RR_ID integer PRIMARY KEY AUTOINCREMENT, RR_Index integer);
CREATE TABLE ST_RosterColumn (RC_ID integer PRIMARY KEY AUTOINCREMENT, RC_Index integer, RC_Name varchar(255) COLLATE NOCASE);
-- The roster's first column (RC_Index 1) holds the keypad IDs.
INSERT INTO ST_RosterColumn (RC_ID, RC_Index, RC_Name) VALUES (1, 1, 'Keypad');
CREATE TABLE ST_RosterValue (RV_ID integer PRIMARY KEY AUTOINCREMENT, RR_ID integer REFERENCES ST_RosterRow (RR_ID) ON DELETE CASCADE,
  RC_ID integer REFERENCES ST_RosterColumn (RC_ID) ON DELETE CASCADE, RV_Text varchar(255) COLLATE NOCASE);
CREATE TABLE ST_Voter (V_ID integer PRIMARY KEY AUTOINCREMENT, V_KeypadID varchar(255) COLLATE NOCASE, RR_ID integer);
CREATE TABLE ST_Response (R_ID integer PRIMARY KEY AUTOINCREMENT, T_ID varchar(255) COLLATE NOCASE NOT NULL REFERENCES ST_Topic (T_ID) ON UPDATE CASCADE ON DELETE CASCADE,
  V_ID integer NOT NULL REFERENCES ST_Voter (V_ID), R_KeypadID varchar(255) COLLATE NOCASE, R_Result varchar(255) COLLATE NOCASE,
  R_Speed double, R_Correct integer DEFAULT 0, R_Score double DEFAULT 0, R_Time datetime);
CREATE INDEX ARS_RT_ID ON ST_Response (T_ID);
CREATE INDEX ARS_RV_ID ON ST_Response (V_ID);
