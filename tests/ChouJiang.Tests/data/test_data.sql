-- Test data, written again before each test.
DELETE FROM choujiang_round;
DELETE FROM choujiang_people;
DELETE FROM choujiang_number;

-- Round 1 uses every sheet, round 2 only sheet A; round 3 has no title, round 4 a count of 0, round 5 an empty sheet C.
INSERT INTO choujiang_round (choujiang_round_no1, choujiang_round_planName, choujiang_round_planNumber, choujiang_round_planDataSheet) VALUES
    (N'1', N'三等奖', N'3', N''),
    (N'2', N'一等奖', N'3', N'A'),
    (N'3', N'', N'2', N''),
    (N'4', N'二等奖', N'0', N''),
    (N'5', N'特等奖', N'1', N'C');

-- 1001 and 1004 share a name, in sheets A and B; 1008 is invalid.
INSERT INTO choujiang_people (choujiang_people_key, choujiang_people_name, choujiang_people_department, choujiang_people_contact1, choujiang_people_planDataSheet, choujiang_people_invalid) VALUES
    (N'1001', N'张三', N'技术部', N'13900000001', N'A', 1),
    (N'1002', N'李四', N'技术部', N'13900000012', N'A', 1),
    (N'1003', N'王五', N'市场部', N'13900000023', N'A', 1),
    (N'1004', N'张三', N'市场部', N'13900000031', N'B', 1),
    (N'1005', N'赵六', N'行政部', N'13900000045', N'B', 1),
    (N'1006', N'钱七', N'行政部', N'13900000051', N'', 1),
    (N'1007', N'孙八', N'技术部', N'13900000067', N'', 1),
    (N'1008', N'周九', N'技术部', N'13900000071', N'', 0);

INSERT INTO choujiang_number (choujiang_number_key, choujiang_number_code) VALUES
    (1, N'0'), (2, N'1'), (3, N'2'), (4, N'3'), (5, N'4'),
    (6, N'5'), (7, N'6'), (8, N'7'), (9, N'8'), (10, N'9');
