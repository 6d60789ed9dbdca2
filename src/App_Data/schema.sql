-- The console's database: the tables its pages read and edit, the menus of the rights,
-- and one administrator (admin / admin123) holding every right. Loading it again keeps what is there.
SET NAMES utf8mb4;

CREATE TABLE IF NOT EXISTS SysUser (
    UserID INT AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(50) NOT NULL UNIQUE,
    PassWord CHAR(32) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS SysMenu (
    MenuID INT PRIMARY KEY,
    MenuName VARCHAR(50) NOT NULL,
    MenuLV INT NOT NULL,
    ParentID INT NOT NULL,
    Remark VARCHAR(200)
) DEFAULT CHARSET = utf8mb4;

-- TargetIDs: the ids the right is limited to, comma-separated; empty for all.
CREATE TABLE IF NOT EXISTS SysUserRight (
    UserID INT NOT NULL,
    MenuID INT NOT NULL,
    TargetIDs VARCHAR(1000) NOT NULL DEFAULT '',
    PRIMARY KEY (UserID, MenuID)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS GwAp (
    ApID INT PRIMARY KEY,
    ApName VARCHAR(100) NOT NULL,
    ApPort INT NOT NULL,
    AccessCode VARCHAR(50),
    AlarmData VARCHAR(500)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS GwOp (
    OpID INT PRIMARY KEY,
    OpName VARCHAR(100) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS GwOpGroup (
    GroupID INT AUTO_INCREMENT PRIMARY KEY,
    GroupName VARCHAR(100) NOT NULL,
    GroupData TEXT NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS GwDiverter (
    DiverterID INT PRIMARY KEY,
    DiverterName VARCHAR(100) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS GwBlackPool (
    PoolID INT PRIMARY KEY,
    PoolName VARCHAR(100) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS GwClient (
    ClientID VARCHAR(20) PRIMARY KEY,
    ClientName VARCHAR(100) NOT NULL,
    Contact VARCHAR(50),
    Phone VARCHAR(30)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS GwSp (
    SpID VARCHAR(12) PRIMARY KEY,
    ClientID VARCHAR(20) NOT NULL,
    SpName VARCHAR(100)
) DEFAULT CHARSET = utf8mb4;

-- Counters the gateway writes for each access point, channel, account and client.
CREATE TABLE IF NOT EXISTS GwStatis (
    StatTime DATETIME NOT NULL,
    APID INT NOT NULL,
    OPID INT NOT NULL,
    SpID VARCHAR(12) NOT NULL,
    ClientID VARCHAR(20) NOT NULL,
    CntTOTAL INT NOT NULL DEFAULT 0,
    CntAPFAILED INT NOT NULL DEFAULT 0,
    CntREJECTED INT NOT NULL DEFAULT 0,
    CntSUBMITED INT NOT NULL DEFAULT 0,
    CntDELIVRD INT NOT NULL DEFAULT 0,
    CntOPFAILED INT NOT NULL DEFAULT 0,
    CntUnknown INT NOT NULL DEFAULT 0,
    KEY (StatTime)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS GwStrategy (
    StrategyId INT AUTO_INCREMENT PRIMARY KEY,
    StrategyName VARCHAR(100) NOT NULL,
    WordList TEXT,
    PatternList TEXT
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS GwSetting (
    SettingID INT AUTO_INCREMENT PRIMARY KEY,
    SettingData TEXT NOT NULL,
    UpdateTime DATETIME NOT NULL
) DEFAULT CHARSET = utf8mb4;

INSERT IGNORE INTO SysMenu (MenuID, MenuName, MenuLV, ParentID, Remark) VALUES
    (1, '系统管理', 1, 0, ''),
    (101, '内容策略', 2, 1, 'GwStrategy.aspx'),
    (1011, '添加策略', 3, 101, ''),
    (1012, '修改策略', 3, 101, ''),
    (1014, '删除策略', 3, 101, ''),
    (102, '审核缓存', 2, 1, 'GwAuditCache.aspx'),
    (104, '系统用户', 2, 1, 'SysUser.aspx'),
    (107, '系统设置', 2, 1, 'Setting.aspx'),
    (2, '网关管理', 1, 0, ''),
    (201, '接入点', 2, 2, 'GwAp.aspx'),
    (202, '通道', 2, 2, 'GwOp.aspx'),
    (3, '客户管理', 1, 0, ''),
    (301, '客户', 2, 3, 'GwClient.aspx'),
    (302, '客户帐号', 2, 3, 'GwSp.aspx'),
    (3022, '计费日志', 3, 302, 'GwSpChargeLog.aspx'),
    (4, '短信查询', 1, 0, ''),
    (401, '下行短信', 2, 4, '_GwSm.aspx'),
    (403, '上行短信', 2, 4, 'GwRm.aspx'),
    (5, '统计报表', 1, 0, ''),
    (502, '统计报表', 2, 5, 'GwStatis.aspx');

INSERT IGNORE INTO SysUser (UserID, UserName, PassWord) VALUES (1, 'admin', MD5('admin123'));
INSERT IGNORE INTO SysUserRight (UserID, MenuID) SELECT 1, MenuID FROM SysMenu;
