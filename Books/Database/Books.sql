-- Books：留言板（Books/Msg.aspx、Reply.aspx 经 PageBase 调用的存储过程）
DROP DATABASE IF EXISTS Books;
CREATE DATABASE Books CHARACTER SET utf8mb4;
USE Books;

CREATE TABLE Msg (
	Msg_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Msg_Name varchar(50) NOT NULL,
	Msg_Content varchar(2000) NOT NULL,
	Msg_Date datetime NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE Reply (
	Reply_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
	Msg_ID int NOT NULL,
	Reply_Content varchar(2000) NOT NULL,
	Reply_Date datetime NOT NULL DEFAULT CURRENT_TIMESTAMP
);

INSERT INTO Msg (Msg_Name, Msg_Content) VALUES ('访客', '第一条留言'), ('小李', '请问这本书哪里有售？');
INSERT INTO Reply (Msg_ID, Reply_Content) VALUES (2, '各大书店均有');

-- 存储过程的参数名即调用方绑定的名字（不带 @）；ReturnValue 即调用方读取的返回值
DELIMITER //

-- 全部留言主题
CREATE PROCEDURE proc_Books_Msg_GetAllMsgList ()
BEGIN
	SELECT Msg_ID, Msg_Name, Msg_Content, Msg_Date FROM Msg ORDER BY Msg_ID DESC;
END //

-- 一条留言的全部回复
CREATE PROCEDURE proc_Books_Msg_SelectAllReply (IN Msg_ID int)
BEGIN
	SELECT Reply_ID, Reply_Content, Reply_Date FROM Reply WHERE Reply.Msg_ID = Msg_ID ORDER BY Reply_ID;
END //

-- 回复条数：大于 0 即已回复
CREATE PROCEDURE proc_Books_Msg_ExistsReply (IN Msg_ID int, OUT ReturnValue int)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM Reply WHERE Reply.Msg_ID = Msg_ID;
END //

-- 更新留言：返回更新的行数
CREATE PROCEDURE proc_Books_Msg_UpdateMsg (IN Msg_ID int, IN Msg_Name varchar(50), IN Msg_Content varchar(2000), OUT ReturnValue int)
BEGIN
	UPDATE Msg SET Msg.Msg_Name = Msg_Name, Msg.Msg_Content = Msg_Content WHERE Msg.Msg_ID = Msg_ID;
	SET ReturnValue = ROW_COUNT();
END //

-- 删除留言及其回复：返回删除的留言数
CREATE PROCEDURE proc_Books_Msg_DeleteMsg (IN Msg_ID int, OUT ReturnValue int)
BEGIN
	DELETE FROM Reply WHERE Reply.Msg_ID = Msg_ID;
	DELETE FROM Msg WHERE Msg.Msg_ID = Msg_ID;
	SET ReturnValue = ROW_COUNT();
END //

-- 新留言：返回新留言的编号
CREATE PROCEDURE proc_Books_Msg_CreateNewMsg (IN Msg_Name varchar(50), IN Msg_Content varchar(2000), OUT ReturnValue int)
BEGIN
	INSERT INTO Msg (Msg_Name, Msg_Content) VALUES (Msg_Name, Msg_Content);
	SET ReturnValue = LAST_INSERT_ID();
END //

-- 回复留言：留言存在时插入，返回插入的行数
CREATE PROCEDURE proc_Books_Reply_CreateNewReply (IN Msg_ID int, IN Reply_Content varchar(2000), OUT ReturnValue int)
BEGIN
	INSERT INTO Reply (Msg_ID, Reply_Content) SELECT Msg.Msg_ID, Reply_Content FROM Msg WHERE Msg.Msg_ID = Msg_ID;
	SET ReturnValue = ROW_COUNT();
END //

DELIMITER ;
