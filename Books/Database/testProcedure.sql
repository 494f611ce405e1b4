-- testProcedure：TestPage/Chapter/_12/ProduceErrot.aspx 所用的用户与作品
DROP DATABASE IF EXISTS testProcedure;
CREATE DATABASE testProcedure CHARACTER SET utf8mb4;
USE testProcedure;

CREATE TABLE Users (
	userID int NOT NULL PRIMARY KEY,
	userName varchar(50) NOT NULL
);

CREATE TABLE Works (
	workID int NOT NULL PRIMARY KEY,
	workName varchar(50) NOT NULL,
	userID int NOT NULL
);

INSERT INTO Users (userID, userName) VALUES (1, '张工'), (2, '刘工'), (3, '周工');
INSERT INTO Works (workID, workName, userID) VALUES (1, '需求分析', 1), (2, '数据库设计', 1), (3, '页面编码', 2), (4, '测试', 3);

DELIMITER //

-- 与页面上的 JOIN 查询相同
CREATE PROCEDURE proc_SupperSelect ()
BEGIN
	SELECT U.userID, U.userName, W.workID, W.workName FROM Users AS U JOIN Works AS W ON (U.userID = W.userID);
END //

DELIMITER ;

-- 页面用 TestProcedure.User 登录（用户由 run.sh 建立）
GRANT SELECT, EXECUTE ON testProcedure.* TO 'TestProcedure.User'@'%';
