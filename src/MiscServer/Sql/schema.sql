-- MiscServer's database: the tables the rankings are computed from and the stored procedures that
-- DbAccessItemGen names. Each procedure returns the columns the DataField attributes of its target
-- class name, with the types its properties have (long: BIGINT, int: INT, decimal: DECIMAL,
-- string: VARCHAR); ties go by id. Loading it again keeps the rows.

CREATE TABLE IF NOT EXISTS peerage (
    id INT NOT NULL PRIMARY KEY,
    name VARCHAR(32) NOT NULL
);

CREATE TABLE IF NOT EXISTS guild (
    id INT NOT NULL PRIMARY KEY,
    name VARCHAR(32) NOT NULL,
    faction INT NOT NULL,
    chairman_id INT NOT NULL,
    level INT NOT NULL DEFAULT 1,
    exp BIGINT NOT NULL DEFAULT 0
);

-- the players
CREATE TABLE IF NOT EXISTS emperor (
    id INT NOT NULL PRIMARY KEY,
    name VARCHAR(32) NOT NULL,
    faction INT NOT NULL,
    peerage_id INT NOT NULL,
    title VARCHAR(32) NOT NULL DEFAULT '',
    reputation BIGINT NOT NULL DEFAULT 0,
    guild_id INT NULL
);

CREATE TABLE IF NOT EXISTS city (
    id INT NOT NULL PRIMARY KEY,
    name VARCHAR(32) NOT NULL,
    emperor_id INT NOT NULL,
    official_level INT NOT NULL DEFAULT 1,
    population INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS hero (
    id INT NOT NULL PRIMARY KEY,
    emperor_id INT NOT NULL,
    show_name VARCHAR(32) NOT NULL,
    favor_name VARCHAR(32) NOT NULL DEFAULT '',
    profession_type INT NOT NULL,
    level INT NOT NULL,
    `force` INT NOT NULL,
    brains INT NOT NULL,
    interior INT NOT NULL,
    gen_gu INT NOT NULL
);

-- one row per VIP effect of a player
CREATE TABLE IF NOT EXISTS vip_effect (
    user_id INT NOT NULL,
    group_id INT NOT NULL,
    expire_time DATETIME NOT NULL,
    PRIMARY KEY (user_id, group_id)
);

-- RankInfo: players by Reputation, highest first; RowNum is the place from 1
CREATE OR REPLACE VIEW v_user_rank AS
SELECT CAST(ROW_NUMBER() OVER (ORDER BY e.reputation DESC, e.id) AS SIGNED) AS RowNum,
       e.id AS UserID, e.name AS Name, e.faction AS Faction, p.name AS `Rank`, e.peerage_id AS RankID,
       e.title AS Title, e.reputation AS Reputation,
       (SELECT COUNT(*) FROM city c WHERE c.emperor_id = e.id) AS Cities,
       (SELECT COALESCE(SUM(c.population), 0) FROM city c WHERE c.emperor_id = e.id) AS Population,
       g.name AS Guild, g.level AS GuildLevel
FROM emperor e
LEFT JOIN peerage p ON p.id = e.peerage_id
LEFT JOIN guild g ON g.id = e.guild_id;

CREATE OR REPLACE PROCEDURE xsp_GetAllRank()
SELECT * FROM v_user_rank ORDER BY RowNum;

CREATE OR REPLACE PROCEDURE xsp_SortPage(IN page INT, IN size INT)
SELECT * FROM v_user_rank WHERE RowNum > (page - 1) * size ORDER BY RowNum LIMIT size;

-- GuildRank: guilds by the sum of their members' reputation, highest first
CREATE OR REPLACE PROCEDURE xsp_GuildSort()
SELECT CAST(ROW_NUMBER() OVER (ORDER BY s.reputation DESC, s.id) AS SIGNED) AS `rank`, s.*
FROM (SELECT g.id, g.name, g.faction, c.name AS chairman,
             (SELECT COALESCE(SUM(m.reputation), 0) FROM emperor m WHERE m.guild_id = g.id) AS reputation,
             (SELECT COUNT(*) FROM emperor m WHERE m.guild_id = g.id) AS memberCount,
             g.exp,
             (SELECT COUNT(*) FROM city ci JOIN emperor m ON m.id = ci.emperor_id WHERE m.guild_id = g.id) AS city
      FROM guild g
      LEFT JOIN emperor c ON c.id = g.chairman_id) s
ORDER BY `rank`;

-- HeroRankInfo: heroes by one attribute, highest first
CREATE OR REPLACE VIEW v_hero AS
SELECT h.id, h.show_name AS ShowName, e.name AS EmperorName, h.favor_name AS FavorName,
       h.profession_type AS ProfessionType, h.level AS Level, h.`force` AS `Force`, h.brains AS Brains,
       h.interior AS Interior, h.gen_gu AS GenGu
FROM hero h
LEFT JOIN emperor e ON e.id = h.emperor_id;

CREATE OR REPLACE PROCEDURE xsp_HeroSortByLevel()
SELECT CAST(ROW_NUMBER() OVER (ORDER BY Level DESC, id) AS SIGNED) AS `Rank`, v_hero.* FROM v_hero ORDER BY `Rank`;

CREATE OR REPLACE PROCEDURE xsp_HeroSortByForce()
SELECT CAST(ROW_NUMBER() OVER (ORDER BY `Force` DESC, id) AS SIGNED) AS `Rank`, v_hero.* FROM v_hero ORDER BY `Rank`;

CREATE OR REPLACE PROCEDURE xsp_HeroSortByBrains()
SELECT CAST(ROW_NUMBER() OVER (ORDER BY Brains DESC, id) AS SIGNED) AS `Rank`, v_hero.* FROM v_hero ORDER BY `Rank`;

CREATE OR REPLACE PROCEDURE xsp_HeroSortByInterior()
SELECT CAST(ROW_NUMBER() OVER (ORDER BY Interior DESC, id) AS SIGNED) AS `Rank`, v_hero.* FROM v_hero ORDER BY `Rank`;

CREATE OR REPLACE PROCEDURE xsp_HeroSortByGenGu()
SELECT CAST(ROW_NUMBER() OVER (ORDER BY GenGu DESC, id) AS SIGNED) AS `Rank`, v_hero.* FROM v_hero ORDER BY `Rank`;

-- CityRankInfo: cities by OfficialLevel or by Population, highest first; name is the owner's guild
CREATE OR REPLACE VIEW v_city AS
SELECT c.id AS CityID, c.name AS CityName, c.official_level AS OfficialLevel, e.name AS EmperorName,
       g.name AS name, c.population AS Population
FROM city c
LEFT JOIN emperor e ON e.id = c.emperor_id
LEFT JOIN guild g ON g.id = e.guild_id;

CREATE OR REPLACE PROCEDURE xsp_CitySortByLevel()
SELECT CAST(ROW_NUMBER() OVER (ORDER BY OfficialLevel DESC, CityID) AS SIGNED) AS `Rank`, v_city.* FROM v_city ORDER BY `Rank`;

CREATE OR REPLACE PROCEDURE xsp_CitySortByPopulation()
SELECT CAST(ROW_NUMBER() OVER (ORDER BY Population DESC, CityID) AS SIGNED) AS `Rank`, v_city.* FROM v_city ORDER BY `Rank`;

-- the VIP rows, by userid then groupid (Misc fills effect slot 0 from a user's first row)
CREATE OR REPLACE PROCEDURE xspz_LoadAllPlayerVipInfo()
SELECT user_id AS userid, group_id AS groupid, expire_time AS ExpireTime FROM vip_effect ORDER BY user_id, group_id;
