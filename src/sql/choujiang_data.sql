-- Sample data: two table-draw rounds, twelve people and the codes 0-9.
INSERT INTO choujiang_round (choujiang_round_no1, choujiang_round_planName, choujiang_round_planNumber) VALUES
    (N'1', N'三等奖', N'5'),
    (N'2', N'一等奖', N'2');

INSERT INTO choujiang_people (choujiang_people_key, choujiang_people_no1, choujiang_people_name, choujiang_people_department, choujiang_people_contact1) VALUES
    (N'1001', N'A01', N'张伟', N'技术部', N'13800000001'),
    (N'1002', N'A02', N'王芳', N'技术部', N'13800000012'),
    (N'1003', N'A03', N'李娜', N'技术部', N'13800000023'),
    (N'1004', N'A04', N'刘洋', N'技术部', N'13800000034'),
    (N'1005', N'B01', N'陈静', N'市场部', N'13800000045'),
    (N'1006', N'B02', N'杨磊', N'市场部', N'13800000056'),
    (N'1007', N'B03', N'赵敏', N'市场部', N'13800000067'),
    (N'1008', N'B04', N'黄强', N'市场部', N'13800000078'),
    (N'1009', N'C01', N'周杰', N'行政部', N'13800000089'),
    (N'1010', N'C02', N'吴霞', N'行政部', N'13800000090'),
    (N'1011', N'C03', N'徐涛', N'行政部', N'13800000101'),
    (N'1012', N'C04', N'孙丽', N'行政部', N'13800000112');

INSERT INTO choujiang_number (choujiang_number_key, choujiang_number_code) VALUES
    (1, N'0'), (2, N'1'), (3, N'2'), (4, N'3'), (5, N'4'),
    (6, N'5'), (7, N'6'), (8, N'7'), (9, N'8'), (10, N'9');
