-- 新闻系统数据库：表、存储过程、初始数据
-- 过程的参数名与代码中的 SqlParameter 同名（去掉 @）；返回值（ExecuteProcedure 的 out int）由 OUT ReturnValue 给出
DROP DATABASE IF EXISTS NewsSystem;
CREATE DATABASE NewsSystem CHARACTER SET utf8mb4;
USE NewsSystem;

-- 栏目
CREATE TABLE NS_Type (
	TypeID INT AUTO_INCREMENT PRIMARY KEY,
	TypeName VARCHAR(50) NOT NULL UNIQUE
);

-- 模板（TemplatePath 为模板目录下的文件名）
CREATE TABLE NS_Template (
	TemplateID INT AUTO_INCREMENT PRIMARY KEY,
	TypeID INT NOT NULL,
	TemplatePath VARCHAR(255) NOT NULL,
	TemplateName VARCHAR(100) NOT NULL,
	FOREIGN KEY (TypeID) REFERENCES NS_Type (TypeID)
);

-- 用户：UserPwd 为 MD5 的十六进制串；UserAccess 0 系统管理员，1 新闻管理员，2 新闻记者，3 已禁用
CREATE TABLE NS_User (
	UserID INT AUTO_INCREMENT PRIMARY KEY,
	UserName VARCHAR(50) NOT NULL UNIQUE,
	UserNickName VARCHAR(50),
	UserPwd VARCHAR(64) NOT NULL,
	UserEmail VARCHAR(100),
	UserAccess INT NOT NULL DEFAULT 2
);

-- 稿件：IsPass 已审核，IsDel 在回收站中，NewsUrl 为静态页的相对路径
CREATE TABLE NS_News (
	NewsID INT AUTO_INCREMENT PRIMARY KEY,
	TypeID INT NOT NULL,
	TemplateID INT NOT NULL,
	UserID INT,
	NewsTitle VARCHAR(255) NOT NULL,
	NewsContent MEDIUMTEXT NOT NULL,
	NewsKeywords VARCHAR(255) NOT NULL DEFAULT '',
	NewsFrom VARCHAR(100),
	NewsDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
	NewsWords INT NOT NULL DEFAULT 0,
	NewsGrade INT NOT NULL DEFAULT 0,
	IsPass BOOL NOT NULL DEFAULT 0,
	IsDel BOOL NOT NULL DEFAULT 0,
	NewsUrl VARCHAR(255),
	PassUserID INT,
	PassDate DATETIME,
	DelUserID INT,
	FOREIGN KEY (TypeID) REFERENCES NS_Type (TypeID),
	FOREIGN KEY (TemplateID) REFERENCES NS_Template (TemplateID)
);

-- 图片与附件：上传时 NewsID 为 0，稿件保存后由 Set... 过程连到稿件
CREATE TABLE NS_TitlePicture (
	TitlePictureID INT AUTO_INCREMENT PRIMARY KEY,
	NewsID INT NOT NULL DEFAULT 0,
	TitlePictureName VARCHAR(100) NOT NULL,
	TitlePicturePath VARCHAR(255) NOT NULL
);

CREATE TABLE NS_ContentPicture (
	ContentPictureID INT AUTO_INCREMENT PRIMARY KEY,
	NewsID INT NOT NULL DEFAULT 0,
	ContentPictureName VARCHAR(100) NOT NULL,
	ContentPicturePath VARCHAR(255) NOT NULL
);

CREATE TABLE NS_Attach (
	AttachID INT AUTO_INCREMENT PRIMARY KEY,
	NewsID INT NOT NULL DEFAULT 0,
	AttachName VARCHAR(100) NOT NULL,
	AttachPath VARCHAR(255) NOT NULL
);

-- 评论
CREATE TABLE NS_Comment (
	CommentID INT AUTO_INCREMENT PRIMARY KEY,
	NewsID INT NOT NULL,
	UserName VARCHAR(50),
	UserIP VARCHAR(50),
	CommentText TEXT NOT NULL,
	CommentDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- 投稿收费：每个栏目每个评级的稿费
CREATE TABLE NS_TypeMoney (
	TypeMoneyID INT AUTO_INCREMENT PRIMARY KEY,
	TypeID INT NOT NULL,
	Grade INT NOT NULL,
	Money DECIMAL(10,2) NOT NULL,
	UNIQUE (TypeID, Grade),
	FOREIGN KEY (TypeID) REFERENCES NS_Type (TypeID)
);

-- 稿件连同栏目、模板、作者（Business.Init 与各列表读取的列）
CREATE VIEW V_NS_News AS
SELECT n.NewsID, n.TypeID, t.TypeName, n.TemplateID, p.TemplatePath, p.TemplateName, n.UserID, u.UserName, u.UserNickName,
	n.NewsTitle, n.NewsContent, n.NewsKeywords, n.NewsFrom, n.NewsDate, n.NewsWords, n.NewsGrade, n.IsPass, n.IsDel, n.NewsUrl, n.PassDate
FROM NS_News n JOIN NS_Type t ON t.TypeID = n.TypeID
	LEFT JOIN NS_Template p ON p.TemplateID = n.TemplateID
	LEFT JOIN NS_User u ON u.UserID = n.UserID;

-- 过程内与参数同名的列一律带表别名（不带别名的名字指参数）
DELIMITER //

-- 头条图片
CREATE PROCEDURE Proc_NS_TitlePicture_AddTitlePic (IN NewsID INT, IN PicName VARCHAR(100), IN PicPath VARCHAR(255), OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	INSERT INTO NS_TitlePicture (NewsID, TitlePictureName, TitlePicturePath) VALUES (NewsID, PicName, PicPath);
	SET ReturnValue = LAST_INSERT_ID();
END//

CREATE PROCEDURE Proc_NS_TitlePicture_DeleteTitlePic (IN TitlePicID INT, OUT ReturnValue INT)
BEGIN
	DELETE FROM NS_TitlePicture WHERE TitlePictureID = TitlePicID;
	SET ReturnValue = ROW_COUNT();
END//

-- TitlePicIDs 为以 * 连接的图片编号
CREATE PROCEDURE Proc_NS_TitlePicture_SetTitlePic (IN NewsID INT, IN TitlePicIDs VARCHAR(2000), OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_TitlePicture p WHERE FIND_IN_SET(p.TitlePictureID, REPLACE(TitlePicIDs, '*', ','));
	UPDATE NS_TitlePicture p SET p.NewsID = NewsID WHERE FIND_IN_SET(p.TitlePictureID, REPLACE(TitlePicIDs, '*', ','));
END//

CREATE PROCEDURE Proc_NS_TitlePicture_GetTitlePics (IN NewsID INT)
	SELECT p.TitlePictureID, p.NewsID, p.TitlePictureName, p.TitlePicturePath FROM NS_TitlePicture p
	WHERE p.NewsID = NewsID ORDER BY p.TitlePictureID//

-- 内容图片
CREATE PROCEDURE Proc_NS_ContentPicture_AddContentPic (IN NewsID INT, IN PicName VARCHAR(100), IN PicPath VARCHAR(255), OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	INSERT INTO NS_ContentPicture (NewsID, ContentPictureName, ContentPicturePath) VALUES (NewsID, PicName, PicPath);
	SET ReturnValue = LAST_INSERT_ID();
END//

CREATE PROCEDURE Proc_NS_ContentPicture_SetContentPic (IN NewsID INT, IN ContentPicIDs VARCHAR(2000), OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_ContentPicture p WHERE FIND_IN_SET(p.ContentPictureID, REPLACE(ContentPicIDs, '*', ','));
	UPDATE NS_ContentPicture p SET p.NewsID = NewsID WHERE FIND_IN_SET(p.ContentPictureID, REPLACE(ContentPicIDs, '*', ','));
END//

CREATE PROCEDURE Proc_NS_ContentPicture_GetContentPics (IN NewsID INT)
	SELECT p.ContentPictureID, p.NewsID, p.ContentPictureName, p.ContentPicturePath FROM NS_ContentPicture p
	WHERE p.NewsID = NewsID ORDER BY p.ContentPictureID//

CREATE PROCEDURE Proc_NS_ContentPicture_DeleteContentPic (IN ContentPicID INT, OUT ReturnValue INT)
BEGIN
	DELETE FROM NS_ContentPicture WHERE ContentPictureID = ContentPicID;
	SET ReturnValue = ROW_COUNT();
END//

-- 附件
CREATE PROCEDURE Proc_NS_Attach_AddAttach (IN NewsID INT, IN AttachName VARCHAR(100), IN AttachPath VARCHAR(255), OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	INSERT INTO NS_Attach (NewsID, AttachName, AttachPath) VALUES (NewsID, AttachName, AttachPath);
	SET ReturnValue = LAST_INSERT_ID();
END//

CREATE PROCEDURE Proc_NS_Attach_SetAttach (IN NewsID INT, IN AttachIDs VARCHAR(2000), OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_Attach a WHERE FIND_IN_SET(a.AttachID, REPLACE(AttachIDs, '*', ','));
	UPDATE NS_Attach a SET a.NewsID = NewsID WHERE FIND_IN_SET(a.AttachID, REPLACE(AttachIDs, '*', ','));
END//

CREATE PROCEDURE Proc_NS_Attach_GetAttaches (IN NewsID INT)
	SELECT a.AttachID, a.NewsID, a.AttachName, a.AttachPath FROM NS_Attach a WHERE a.NewsID = NewsID ORDER BY a.AttachID//

CREATE PROCEDURE Proc_NS_Attach_DeleteAttach (IN AttachID INT, OUT ReturnValue INT)
BEGIN
	DELETE FROM NS_Attach WHERE NS_Attach.AttachID = AttachID;
	SET ReturnValue = ROW_COUNT();
END//

-- 评论
CREATE PROCEDURE Proc_NS_Comment_AddComment (IN newsID INT, IN userName VARCHAR(50), IN userIP VARCHAR(50), IN commentText TEXT, OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	INSERT INTO NS_Comment (NewsID, UserName, UserIP, CommentText) VALUES (newsID, userName, userIP, commentText);
	SET ReturnValue = LAST_INSERT_ID();
END//

CREATE PROCEDURE Proc_NS_Comment_DeleteComment (IN commentID INT, OUT ReturnValue INT)
BEGIN
	DELETE FROM NS_Comment WHERE NS_Comment.CommentID = commentID;
	SET ReturnValue = ROW_COUNT();
END//

CREATE PROCEDURE Proc_NS_Comment_GetAllComments (IN NewsID INT)
	SELECT c.CommentID, c.NewsID, c.UserName, c.UserIP, c.CommentText, c.CommentDate FROM NS_Comment c
	WHERE c.NewsID = NewsID ORDER BY c.CommentID//

-- 投稿收费
CREATE PROCEDURE Proc_NS_TypeMoney_AddPayForType (IN money DECIMAL(10,2), IN typeID INT, IN grade INT, OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	INSERT INTO NS_TypeMoney (TypeID, Grade, Money) VALUES (typeID, grade, money);
	SET ReturnValue = LAST_INSERT_ID();
END//

CREATE PROCEDURE Proc_NS_TypeMoney_DeletePayOfType (IN typemoneyID INT, OUT ReturnValue INT)
BEGIN
	DELETE FROM NS_TypeMoney WHERE NS_TypeMoney.TypeMoneyID = typemoneyID;
	SET ReturnValue = ROW_COUNT();
END//

CREATE PROCEDURE Proc_NS_TypeMoney_UpdatePayOfType (IN typemoneyID INT, IN money DECIMAL(10,2), OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_TypeMoney m WHERE m.TypeMoneyID = typemoneyID;
	UPDATE NS_TypeMoney m SET m.Money = money WHERE m.TypeMoneyID = typemoneyID;
END//

-- 每个作者在两个时间之间审核通过的稿件数与稿费（按稿件的栏目与评级计）
CREATE PROCEDURE Proc_NS_TypeMoney_GetUsersFeeList (IN fromTime DATETIME, IN toTime DATETIME)
	SELECT u.UserID, u.UserName, u.UserNickName, COUNT(*) AS NewsCount, SUM(IFNULL(m.Money, 0)) AS Fee
	FROM NS_News n JOIN NS_User u ON u.UserID = n.UserID
		LEFT JOIN NS_TypeMoney m ON m.TypeID = n.TypeID AND m.Grade = n.NewsGrade
	WHERE n.IsPass = 1 AND n.PassDate BETWEEN fromTime AND toTime
	GROUP BY u.UserID, u.UserName, u.UserNickName ORDER BY u.UserID//

CREATE PROCEDURE Proc_NS_TypeMoney_GetPayForEachType ()
	SELECT m.TypeMoneyID, m.TypeID, t.TypeName, m.Grade, m.Money FROM NS_TypeMoney m JOIN NS_Type t ON t.TypeID = m.TypeID
	ORDER BY m.TypeID, m.Grade//

-- 模板
CREATE PROCEDURE Proc_NS_Template_AddTemplate (IN typeID INT, IN templatePath VARCHAR(255), IN templateName VARCHAR(100), OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	INSERT INTO NS_Template (TypeID, TemplatePath, TemplateName) VALUES (typeID, templatePath, templateName);
	SET ReturnValue = LAST_INSERT_ID();
END//

-- 仍有稿件使用的模板不能删除（返回 -1）
CREATE PROCEDURE Proc_NS_Template_DeleteTemplate (IN TemplateID INT, OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	DELETE FROM NS_Template WHERE NS_Template.TemplateID = TemplateID;
	SET ReturnValue = ROW_COUNT();
END//

CREATE PROCEDURE Proc_NS_Template_GetTemplateList ()
	SELECT p.TemplateID, p.TypeID, t.TypeName, p.TemplatePath, p.TemplateName FROM NS_Template p JOIN NS_Type t ON t.TypeID = p.TypeID
	ORDER BY p.TemplateID//

CREATE PROCEDURE Proc_NS_Template_GetTemplateListByTypeName (IN TypeName VARCHAR(50))
	SELECT p.TemplateID, p.TypeID, t.TypeName, p.TemplatePath, p.TemplateName FROM NS_Template p JOIN NS_Type t ON t.TypeID = p.TypeID
	WHERE t.TypeName = TypeName ORDER BY p.TemplateID//

CREATE PROCEDURE Proc_NS_Template_GetPathByTemplateName (IN TemplateName VARCHAR(100), OUT TemplatePath VARCHAR(255))
	SET TemplatePath = (SELECT p.TemplatePath FROM NS_Template p WHERE p.TemplateName = TemplateName ORDER BY p.TemplateID LIMIT 1)//

-- 栏目
CREATE PROCEDURE Proc_NS_Type_AddType (IN typeName VARCHAR(50), OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	INSERT INTO NS_Type (TypeName) VALUES (typeName);
	SET ReturnValue = LAST_INSERT_ID();
END//

-- 仍有模板、稿件或收费信息的栏目不能删除（返回 -1）
CREATE PROCEDURE Proc_NS_Type_DeleteType (IN typeID INT, OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	DELETE FROM NS_Type WHERE NS_Type.TypeID = typeID;
	SET ReturnValue = ROW_COUNT();
END//

CREATE PROCEDURE Proc_NS_Type_UpdateType (IN typeID INT, IN typeName VARCHAR(50), OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	SELECT COUNT(*) INTO ReturnValue FROM NS_Type t WHERE t.TypeID = typeID;
	UPDATE NS_Type t SET t.TypeName = typeName WHERE t.TypeID = typeID;
END//

CREATE PROCEDURE Proc_NS_Type_GetTypeListAll ()
	SELECT t.TypeID, t.TypeName FROM NS_Type t ORDER BY t.TypeID//

-- 没有该栏目时为 0
CREATE PROCEDURE Proc_NS_Type_GetTypeIDByTypeName (IN typeName VARCHAR(50), OUT ReturnValue INT)
	SELECT IFNULL(MAX(t.TypeID), 0) INTO ReturnValue FROM NS_Type t WHERE t.TypeName = typeName//

-- 用户（密码均为调用方算好的 MD5 串）
CREATE PROCEDURE Proc_NS_User_AddUser (IN userName VARCHAR(50), IN userNickName VARCHAR(50), IN userPwd VARCHAR(64), IN userEmail VARCHAR(100),
	IN userAccess INT, OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	INSERT INTO NS_User (UserName, UserNickName, UserPwd, UserEmail, UserAccess) VALUES (userName, userNickName, userPwd, userEmail, userAccess);
	SET ReturnValue = LAST_INSERT_ID();
END//

CREATE PROCEDURE Proc_NS_User_IsExistsUser (IN userName VARCHAR(50), OUT ReturnValue INT)
	SELECT COUNT(*) INTO ReturnValue FROM NS_User u WHERE u.UserName = userName//

CREATE PROCEDURE Proc_NS_User_GetUserNameByUserID (IN userID INT, OUT userName VARCHAR(50))
	SET userName = (SELECT u.UserName FROM NS_User u WHERE u.UserID = userID)//

-- 没有该用户时为 0
CREATE PROCEDURE Proc_NS_User_GetUserIDByUserName (IN userName VARCHAR(50), OUT ReturnValue INT)
	SELECT IFNULL(MAX(u.UserID), 0) INTO ReturnValue FROM NS_User u WHERE u.UserName = userName//

-- 旧密码不对时不改，返回 0
CREATE PROCEDURE Proc_NS_User_UpdateUserPwd (IN userID INT, IN oldPwd VARCHAR(64), IN userPwd VARCHAR(64), OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_User u WHERE u.UserID = userID AND u.UserPwd = oldPwd;
	UPDATE NS_User u SET u.UserPwd = userPwd WHERE u.UserID = userID AND u.UserPwd = oldPwd;
END//

CREATE PROCEDURE Proc_NS_User_SetUserPwd (IN userID INT, IN userPwd VARCHAR(64), OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_User u WHERE u.UserID = userID;
	UPDATE NS_User u SET u.UserPwd = userPwd WHERE u.UserID = userID;
END//

-- 返回权限 0..2；-1 用户不存在，-2 密码错误，-3 已禁用
CREATE PROCEDURE Proc_NS_User_UserLogin (IN userName VARCHAR(50), IN userPwd VARCHAR(64), OUT ReturnValue INT)
	SELECT CASE WHEN COUNT(*) = 0 THEN -1 WHEN MAX(u.UserPwd) <> userPwd THEN -2 WHEN MAX(u.UserAccess) NOT BETWEEN 0 AND 2 THEN -3
		ELSE MAX(u.UserAccess) END INTO ReturnValue FROM NS_User u WHERE u.UserName = userName//

-- 设置权限，也用来激活被禁用的用户
CREATE PROCEDURE Proc_NS_User_ActiveUser (IN userID INT, IN userAccess INT, OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_User u WHERE u.UserID = userID;
	UPDATE NS_User u SET u.UserAccess = userAccess WHERE u.UserID = userID;
END//

-- UserManage 传入表格第一格的用户编号
CREATE PROCEDURE Proc_NS_User_ForbiddenUser (IN userName INT, OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_User u WHERE u.UserID = userName;
	UPDATE NS_User u SET u.UserAccess = 3 WHERE u.UserID = userName;
END//

-- Access 为 -1 时列出所有权限的用户；userName 为不列出的用户（空串则全列出）
CREATE PROCEDURE Proc_NS_User_GetUserList (IN Access INT, IN userName VARCHAR(50))
	SELECT u.UserID, u.UserName, u.UserNickName, u.UserEmail, u.UserAccess FROM NS_User u
	WHERE (Access = -1 OR u.UserAccess = Access) AND u.UserName <> userName ORDER BY u.UserID//

CREATE PROCEDURE Proc_NS_User_SetUserInfo (IN userID INT, IN userName VARCHAR(50), IN userEmail VARCHAR(100), OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	SELECT COUNT(*) INTO ReturnValue FROM NS_User u WHERE u.UserID = userID;
	UPDATE NS_User u SET u.UserName = userName, u.UserEmail = userEmail WHERE u.UserID = userID;
END//

CREATE PROCEDURE Proc_NS_User_SetUserName (IN userID INT, IN userName VARCHAR(50), OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	SELECT COUNT(*) INTO ReturnValue FROM NS_User u WHERE u.UserID = userID;
	UPDATE NS_User u SET u.UserName = userName WHERE u.UserID = userID;
END//

-- 稿件
CREATE PROCEDURE Proc_NS_News_GetNews (IN newsID INT)
	SELECT v.* FROM V_NS_News v WHERE v.NewsID = newsID//

CREATE PROCEDURE Proc_NS_News_InsertNews (IN TypeID INT, IN UserID INT, IN TemplateID INT, IN Title VARCHAR(255), IN Content MEDIUMTEXT,
	IN KeyWords VARCHAR(255), IN `From` VARCHAR(100), IN Words INT, OUT ReturnValue INT)
BEGIN
	DECLARE EXIT HANDLER FOR SQLEXCEPTION SET ReturnValue = -1;
	INSERT INTO NS_News (TypeID, UserID, TemplateID, NewsTitle, NewsContent, NewsKeywords, NewsFrom, NewsWords)
		VALUES (TypeID, UserID, TemplateID, Title, Content, KeyWords, `From`, Words);
	SET ReturnValue = LAST_INSERT_ID();
END//

CREATE PROCEDURE Proc_NS_News_UpdateNews (IN NewsID INT, IN TypeID INT, IN TemplateID INT, IN Title VARCHAR(255), IN Content MEDIUMTEXT,
	IN KeyWords VARCHAR(255), IN `From` VARCHAR(100), IN Grade INT, OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_News n WHERE n.NewsID = NewsID;
	UPDATE NS_News n SET n.TypeID = TypeID, n.TemplateID = TemplateID, n.NewsTitle = Title, n.NewsContent = Content,
		n.NewsKeywords = KeyWords, n.NewsFrom = `From`, n.NewsGrade = Grade WHERE n.NewsID = NewsID;
END//

CREATE PROCEDURE Proc_NS_Passed_PassNews (IN NewsID INT, IN UserID INT, IN Url VARCHAR(255), IN Grade INT, OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_News n WHERE n.NewsID = NewsID;
	UPDATE NS_News n SET n.IsPass = 1, n.NewsGrade = Grade, n.NewsUrl = Url, n.PassUserID = UserID, n.PassDate = NOW() WHERE n.NewsID = NewsID;
END//

CREATE PROCEDURE Proc_NS_Passed_RefreshNews (IN NewsID INT, IN Url VARCHAR(255), OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_News n WHERE n.NewsID = NewsID;
	UPDATE NS_News n SET n.NewsUrl = Url WHERE n.NewsID = NewsID;
END//

CREATE PROCEDURE Proc_NS_IsDel_DelNews (IN NewsID INT, IN UserID INT, OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_News n WHERE n.NewsID = NewsID;
	UPDATE NS_News n SET n.IsDel = 1, n.DelUserID = UserID WHERE n.NewsID = NewsID;
END//

CREATE PROCEDURE Proc_NS_IsDel_RestoreNews (IN NewsID INT, OUT ReturnValue INT)
BEGIN
	SELECT COUNT(*) INTO ReturnValue FROM NS_News n WHERE n.NewsID = NewsID;
	UPDATE NS_News n SET n.IsDel = 0 WHERE n.NewsID = NewsID;
END//

CREATE PROCEDURE Proc_NS_News_DeleteNews (IN NewsID INT, OUT ReturnValue INT)
BEGIN
	DELETE FROM NS_News WHERE NS_News.NewsID = NewsID;
	SET ReturnValue = ROW_COUNT();
END//

-- 分页（Pager）：DoCount 为真时返回匹配的条数，否则返回第 PageIndex 页（从 1 起）的 PageSize 条，新稿在前
-- 关键字在标题、关键字或正文中出现即匹配；空关键字匹配全部
CREATE PROCEDURE Proc_NS_News_SearchByKeywords (IN keywords VARCHAR(255), IN typeName VARCHAR(50), IN isPass BOOL, IN isInRecycle BOOL,
	IN PageSize INT, IN PageIndex INT, IN DoCount BOOL, OUT ReturnValue INT)
BEGIN
	DECLARE skipped INT DEFAULT (PageIndex - 1) * PageSize;
	IF DoCount THEN
		SELECT COUNT(*) INTO ReturnValue FROM V_NS_News v WHERE v.TypeName = typeName AND v.IsPass = isPass AND v.IsDel = isInRecycle
			AND (v.NewsTitle LIKE CONCAT('%', keywords, '%') OR v.NewsKeywords LIKE CONCAT('%', keywords, '%') OR v.NewsContent LIKE CONCAT('%', keywords, '%'));
	ELSE
		SELECT v.* FROM V_NS_News v WHERE v.TypeName = typeName AND v.IsPass = isPass AND v.IsDel = isInRecycle
			AND (v.NewsTitle LIKE CONCAT('%', keywords, '%') OR v.NewsKeywords LIKE CONCAT('%', keywords, '%') OR v.NewsContent LIKE CONCAT('%', keywords, '%'))
		ORDER BY v.NewsID DESC LIMIT skipped, PageSize;
	END IF;
END//

CREATE PROCEDURE Proc_NS_News_GetListByTypeName (IN typeName VARCHAR(50), IN isPass BOOL, IN isInRecycle BOOL,
	IN PageSize INT, IN PageIndex INT, IN DoCount BOOL, OUT ReturnValue INT)
	CALL Proc_NS_News_SearchByKeywords('', typeName, isPass, isInRecycle, PageSize, PageIndex, DoCount, ReturnValue)//

-- 模拟全文检索：在标题、关键字与正文中查找
CREATE PROCEDURE Proc_NS_News_FullDataBaseSearch (IN keywords VARCHAR(255), IN typeName VARCHAR(50), IN isPass BOOL, IN isInRecycle BOOL,
	IN PageSize INT, IN PageIndex INT, IN DoCount BOOL, OUT ReturnValue INT)
	CALL Proc_NS_News_SearchByKeywords(keywords, typeName, isPass, isInRecycle, PageSize, PageIndex, DoCount, ReturnValue)//

-- 栏目中最近审核通过、不在回收站的 TopX 篇稿件
CREATE PROCEDURE Proc_NS_News_GetListTopXByTypeName (IN TopX INT, IN TypeName VARCHAR(50))
	SELECT v.* FROM V_NS_News v WHERE v.TypeName = TypeName AND v.IsPass = 1 AND v.IsDel = 0
	ORDER BY v.PassDate DESC, v.NewsID DESC LIMIT TopX//

-- 同上，只取有头条图片的稿件，带其第一张头条图片
CREATE PROCEDURE Proc_NS_News_GetListTopXByTypeNameForPicNews (IN TopX INT, IN TypeName VARCHAR(50))
	SELECT v.*, p.TitlePictureID, p.TitlePictureName, p.TitlePicturePath FROM V_NS_News v
		JOIN NS_TitlePicture p ON p.TitlePictureID = (SELECT MIN(q.TitlePictureID) FROM NS_TitlePicture q WHERE q.NewsID = v.NewsID)
	WHERE v.TypeName = TypeName AND v.IsPass = 1 AND v.IsDel = 0
	ORDER BY v.PassDate DESC, v.NewsID DESC LIMIT TopX//

-- 相关稿件：同栏目中其他审核通过、不在回收站、与本稿有共同关键字（以空格或逗号分隔）的稿件
CREATE PROCEDURE Proc_NS_News_GetRelationNews (IN NewsID INT)
	WITH RECURSIVE k (Word, Rest) AS (
		SELECT CAST('' AS CHAR(255)), CONCAT(REPLACE(n.NewsKeywords, ',', ' '), ' ') FROM NS_News n WHERE n.NewsID = NewsID
		UNION ALL
		SELECT SUBSTRING_INDEX(k.Rest, ' ', 1), SUBSTRING(k.Rest, LOCATE(' ', k.Rest) + 1) FROM k WHERE k.Rest <> ''
	)
	SELECT v.* FROM V_NS_News v JOIN NS_News n ON n.NewsID = NewsID
	WHERE v.TypeID = n.TypeID AND v.NewsID <> n.NewsID AND v.IsPass = 1 AND v.IsDel = 0
		AND EXISTS (SELECT 1 FROM k WHERE k.Word <> '' AND v.NewsKeywords LIKE CONCAT('%', k.Word, '%'))
	ORDER BY v.PassDate DESC, v.NewsID DESC//

DELIMITER ;

-- 初始数据：管理员 admin，密码 admin（MD5）；栏目 国际新闻
INSERT INTO NS_User (UserName, UserNickName, UserPwd, UserEmail, UserAccess) VALUES ('admin', '管理员', UPPER(MD5('admin')), '', 0);
INSERT INTO NS_Type (TypeName) VALUES ('国际新闻');
