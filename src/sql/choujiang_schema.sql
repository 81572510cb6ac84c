-- The draw database (T-SQL). Table names end with the ID of settings.ini [CALBEVIK], blank by default.
CREATE TABLE choujiang_round (
    choujiang_round_no1 NVARCHAR(10) NOT NULL,
    choujiang_round_planName NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_round_planNumber NVARCHAR(10) NOT NULL DEFAULT N'0',
    choujiang_round_planDataSheet NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_round_planCode NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_round_tempName NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_round_tempNumber NVARCHAR(10) NOT NULL DEFAULT N'0',
    choujiang_round_tempDataSheet NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_round_tempCode NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_round_invalid INT NOT NULL DEFAULT 1
);

CREATE TABLE choujiang_people (
    choujiang_people_key NVARCHAR(50) NOT NULL PRIMARY KEY,
    choujiang_people_no1 NVARCHAR(50) NOT NULL DEFAULT N'',
    choujiang_people_no2 NVARCHAR(50) NOT NULL DEFAULT N'',
    choujiang_people_name NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_people_department NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_people_contact1 NVARCHAR(50) NOT NULL DEFAULT N'',
    choujiang_people_contact2 NVARCHAR(50) NOT NULL DEFAULT N'',
    choujiang_people_markPlanState NVARCHAR(100) NOT NULL DEFAULT N'谢谢参与',
    choujiang_people_markTempState NVARCHAR(100) NOT NULL DEFAULT N'谢谢参与',
    choujiang_people_planDataSheet NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_people_tempDataSheet NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_people_invalid INT NOT NULL DEFAULT 1,
    choujiang_people_selectedTime DATETIME NULL
);

CREATE TABLE choujiang_number (
    choujiang_number_key INT NOT NULL PRIMARY KEY,
    choujiang_number_code NVARCHAR(50) NOT NULL,
    choujiang_number_markPlanState NVARCHAR(100) NOT NULL DEFAULT N'谢谢参与',
    choujiang_number_markTempState NVARCHAR(100) NOT NULL DEFAULT N'谢谢参与',
    choujiang_number_planDataSheet NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_number_tempDataSheet NVARCHAR(100) NOT NULL DEFAULT N'',
    choujiang_number_invalid INT NOT NULL DEFAULT 1,
    choujiang_number_selectedTime DATETIME NULL
);
