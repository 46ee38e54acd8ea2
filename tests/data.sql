-- The tests' own rows (loaded after src/MiscServer/Sql/schema.sql into misc_test).
DELETE FROM peerage; DELETE FROM guild; DELETE FROM emperor; DELETE FROM city; DELETE FROM hero; DELETE FROM vip_effect;

INSERT INTO peerage VALUES (1, '男爵'), (2, '子爵'), (3, '公爵');

INSERT INTO guild VALUES (1, 'Wei', 1, 1, 3, 500), (2, 'Shu', 2, 2, 2, 300), (3, 'Wu', 3, 3, 1, 100);

-- players by reputation: 12, 1, 2, 3 (a tie with 2, by id), 4 .. 11
INSERT INTO emperor VALUES
    (1, 'Cao Cao', 1, 3, 'Chancellor', 900, 1),
    (2, 'Liu Bei', 2, 2, 'Emperor', 800, 2),
    (3, 'Sun Quan', 3, 1, '', 800, 3),
    (12, '司马懿', 1, 1, '', 1000, 3);
INSERT INTO emperor SELECT seq, CONCAT('Player', seq), 1, 1, '', 100 - seq, CASE seq WHEN 4 THEN 1 WHEN 5 THEN 2 WHEN 6 THEN 2 END FROM seq_4_to_11;

-- by population: 4, 2, 3, 1, 5
INSERT INTO city VALUES
    (1, 'Xuchang', 1, 5, 5000), (2, 'Chengdu', 2, 4, 7000), (3, 'Jianye', 3, 4, 6000),
    (4, 'Ye', 1, 3, 8000), (5, '洛阳', 12, 5, 1000);

-- three named heroes and twelve called Zhao Yun of levels 1 .. 12
INSERT INTO hero VALUES
    (1, 1, 'Xu Chu', '', 1, 50, 95, 20, 30, 80),
    (2, 2, 'Zhuge Liang', 'Wolong', 2, 60, 30, 99, 98, 70),
    (3, 3, 'Zhou Yu', 'Dudu', 3, 55, 60, 95, 90, 90);
INSERT INTO hero SELECT seq, 2, 'Zhao Yun', 'Tiger', 1, seq - 100, 190 - seq, 10, 10, 50 FROM seq_101_to_112;

-- Vip 1 (101 live), 3 (101 and 102 live), 2 (101 expired, 102 live); player 12 has none
INSERT INTO vip_effect VALUES
    (1, 101, '2099-01-01'),
    (2, 101, '2099-01-01'), (2, 102, '2099-01-01'),
    (3, 101, '2000-01-01'), (3, 102, '2099-01-01');
