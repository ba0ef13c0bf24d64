-- BrabeNix database schema: the tables and the paging procedure that the code in
-- 001_BrabeNixBll and 005_BrabeNixSQLServerDAL uses.
-- Plain T-SQL for SQL Server. Batches are separated by GO lines.
-- Chinese text is stored in varchar/text columns, so on a real server create the database
-- with a Chinese collation, for example: CREATE DATABASE BrabeNix COLLATE Chinese_PRC_CI_AS
-- No seed rows: every table starts empty.
--
-- Tables inserted into without a column list (insert into T values (...)): Agent, Article,
-- Guest, HappyPet, LeaveInfo, LoveWallInfo, Message, PartSiteConfig, video, AncestralHallBBS,
-- AncestralHallItems, AncestralHallBBSMsg and AncestralHallBBSReplyMsg. Each of them has
-- exactly the identity column followed by the inserted values, in that order; do not add,
-- remove or reorder their columns.

-- Agent: insert into Agent values (20 values), AgentDAL.cs. Id must be the first column
-- (read as dt.Rows[0][0]).
CREATE TABLE Agent (
    Id int IDENTITY(1,1) PRIMARY KEY,
    AgentUserName varchar(50),
    AgentPwd varchar(100),
    Purview text,
    TrueName varchar(50),
    Company varchar(100),
    Zip char(6),
    Email varchar(100),
    Tel varchar(50),
    Fax varchar(50),
    Address varchar(200),
    IsCheck int,
    LoginIP varchar(50),
    LoginTime datetime NOT NULL DEFAULT getdate(),
    LoginCount int NOT NULL DEFAULT 0,
    LoginPro int NOT NULL DEFAULT 0,
    LoginCity int NOT NULL DEFAULT 0,
    RegTime datetime NOT NULL DEFAULT getdate(),
    Disu int NOT NULL DEFAULT 0,
    Forms int,
    IsLock int
)
GO

-- Article: INSERT INTO [Article] VALUES (26 values), read back by ordinal with
-- GetInt32/GetString/GetDateTime, so every column is NOT NULL and of exactly this type.
CREATE TABLE Article (
    ArticleID int IDENTITY(1,1) PRIMARY KEY,
    Title text NOT NULL,
    Author varchar(50) NOT NULL,
    CopyFrom varchar(100) NOT NULL,
    IsMaster int NOT NULL,
    EditorId int NOT NULL,
    KeyWord varchar(200) NOT NULL,
    Hits int NOT NULL,
    UpdateTime datetime NOT NULL,
    IsHot int NOT NULL,
    IsTop int NOT NULL,
    IsCommend int NOT NULL,
    IsPassed int NOT NULL,
    Content text NOT NULL,
    IncludePic int NOT NULL,
    DefaultPicUrl varchar(255) NOT NULL,
    ReadScore int NOT NULL,
    ClassID int NOT NULL,
    IsDel int NOT NULL,
    TitleFontColor varchar(20) NOT NULL,
    TitleFontType int NOT NULL,
    TitleFontBlod int NOT NULL,
    TitleFontIta int NOT NULL,
    MaxCharPerPage int NOT NULL,
    AppraiseNum int NOT NULL,
    ChannelTypeID int NOT NULL,
    ChannelType int NOT NULL
)
GO

-- Guest: insert into Guest values (18 values), Guest_DAL.cs.
CREATE TABLE Guest (
    GuestId int IDENTITY(1,1) PRIMARY KEY,
    GuestName varchar(50),
    GuestSex int,
    GuestQQ varchar(50),
    GuestMsn varchar(100),
    GuestEmail varchar(100),
    GuestWebPage text,
    GuestFeel varchar(100),
    GuestHeadPortrait varchar(255),
    GuestIP varchar(50),
    GuestTitle varchar(200),
    GuestContent text,
    GuestTime datetime,
    AdminReply text,
    AdminReplyTime datetime,
    IsPassed int,
    IsPrivate int,
    IsDl int,
    IsUser int
)
GO

-- HappyPet: insert into HappyPet values (11 values), HappyPet_DAL.cs.
CREATE TABLE HappyPet (
    Id int IDENTITY(1,1) PRIMARY KEY,
    PetName varchar(50),
    PetPhoto varchar(255),
    CreateId int,
    CreateTime datetime,
    Content text,
    IsCheck int,
    IsDel int,
    AcceeCount int,
    TempleId int,
    MusicId int,
    IsIntro int
)
GO

-- LeaveInfo: insert into LeaveInfo values (8 values), LeaveInfoDAL.cs. The code never names
-- the identity column.
CREATE TABLE LeaveInfo (
    Id int IDENTITY(1,1) PRIMARY KEY,
    LeaveName varchar(50),
    Topic varchar(200),
    Email varchar(100),
    LinkPic varchar(255),
    LeaveContent text,
    LeaveTime datetime,
    Types int,
    ChannelID int
)
GO

-- LoveWallInfo: insert into LoveWallInfo values (5 values), LoveWall_DAL.cs; paged through
-- GetRecordFromPage with @ident='Id'.
CREATE TABLE LoveWallInfo (
    Id int IDENTITY(1,1) PRIMARY KEY,
    PDate datetime,
    Content varchar(1000),
    Author varchar(50),
    BgColor int,
    BgImg int
)
GO

-- Message: insert into Message values (11 values), Message_DAL.cs.
CREATE TABLE Message (
    id int IDENTITY(1,1) PRIMARY KEY,
    SenderId int,
    SenderIsMaster int,
    Title varchar(200),
    Content text,
    ReciverId int,
    ReciverIsMaster int,
    IsAll int,
    IsDel int,
    SendTime datetime,
    IsView int,
    ViewTime datetime
)
GO

-- PartSiteConfig: insert into PartSiteConfig values (8 values), read back by ordinal with
-- GetInt32/GetString, so every column is NOT NULL and of exactly this type.
CREATE TABLE PartSiteConfig (
    Id int IDENTITY(1,1) PRIMARY KEY,
    SiteName varchar(100) NOT NULL,
    LogoURL varchar(255) NOT NULL,
    MangerName varchar(50) NOT NULL,
    ManagerEmail varchar(100) NOT NULL,
    SiteQQ varchar(50) NOT NULL,
    Version text NOT NULL,
    Province int NOT NULL,
    City int NOT NULL
)
GO

-- video: insert into video values (10 parameters and three literal 0s), Video_DAL.cs.
-- VideoType comes before Description here because the insert puts it there.
CREATE TABLE video (
    id int IDENTITY(1,1) PRIMARY KEY,
    Title varchar(200),
    Pic varchar(255),
    Address1 varchar(255),
    Address2 varchar(255),
    Address3 varchar(255),
    Address4 varchar(255),
    Address5 varchar(255),
    VideoType varchar(50),
    Description varchar(1000),
    AddTime datetime,
    Hot int,
    CommedLevel int,
    IsCheck int
)
GO

-- AncestralHallBBS: insert into AncestralHallBBS values (7 values).
CREATE TABLE AncestralHallBBS (
    Id int IDENTITY(1,1) PRIMARY KEY,
    AncestralHallId int,
    BBSTop text,
    BBSBottom text,
    BBSAnnouce text,
    CreateTime datetime,
    IsCheck int,
    IsDel int
)
GO

-- AncestralHallItems: insert into AncestralHallItems values (8 values).
CREATE TABLE AncestralHallItems (
    Id int IDENTITY(1,1) PRIMARY KEY,
    AncestralHallId int,
    ItemName text,
    ItemLogo text,
    Introduction text,
    CreateTime datetime,
    IsCheck int,
    IsDel int,
    IsSys int
)
GO

-- AncestralHallBBSMsg: insert into AncestralHallBBSMsg values (6 values).
CREATE TABLE AncestralHallBBSMsg (
    Id int IDENTITY(1,1) PRIMARY KEY,
    AncestralHallItemId int,
    Title varchar(200),
    Content text,
    PublishTime datetime,
    UserId int,
    Hits int
)
GO

-- AncestralHallBBSReplyMsg: insert into AncestralHallBBSReplyMsg values (4 values).
CREATE TABLE AncestralHallBBSReplyMsg (
    id int IDENTITY(1,1) PRIMARY KEY,
    AncestralHallBBSMsgId int,
    Content text,
    PublishTime datetime,
    UserId int
)
GO

-- Tables written with a column list. Columns the inserts leave out have defaults.

CREATE TABLE AddPoint (
    id int IDENTITY(1,1) PRIMARY KEY,
    CardNum varchar(50),
    CardPwd varchar(50),
    MemberPrice decimal(18,2),
    AgentPrice decimal(18,2),
    Point int,
    state int,
    UseType int,
    Useid int,
    UseTime datetime,
    Addtime datetime DEFAULT getdate()
)
GO

-- Admin: no insert in the code. ID must be the first column (read as dt.Rows[0][0]).
CREATE TABLE Admin (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UserName varchar(50),
    PassWord varchar(100),
    Purview int NOT NULL DEFAULT 0,
    LastLoginIP varchar(50),
    LastLoginTime datetime,
    LastLogoutTime datetime,
    LoginTimes int NOT NULL DEFAULT 0
)
GO

CREATE TABLE Alms (
    ID int IDENTITY(1,1) PRIMARY KEY,
    TrueName varchar(50),
    Email varchar(100),
    UserId int,
    NetIP varchar(50),
    ChannelId varchar(50),
    TypeId int,
    Readme varchar(1000),
    Almsmoney money,
    AmsType int,
    state int,
    AddTime datetime DEFAULT getdate()
)
GO

CREATE TABLE Announce (
    id int IDENTITY(1,1) PRIMARY KEY,
    Title varchar(200),
    Content text,
    Addtime datetime NOT NULL DEFAULT getdate(),
    hot int DEFAULT 0,
    isNew int DEFAULT 0
)
GO

CREATE TABLE Cemetery (
    id int IDENTITY(1,1) PRIMARY KEY,
    Numid varchar(50),
    names varchar(100),
    province int,
    city int,
    CreateId int,
    TempleId int,
    Ischeck int,
    MusicId int,
    IsCommend int,
    Isdel int DEFAULT 0,
    Addtime datetime DEFAULT getdate(),
    hot int NOT NULL DEFAULT 0
)
GO

CREATE TABLE Cemetery_AddNumId (
    id int IDENTITY(1,1) PRIMARY KEY,
    Numid varchar(50),
    CemeteryNames varchar(100),
    CemeteryId int,
    TempleId int,
    positionX int,
    positionY int,
    NetIP varchar(50),
    UserId int,
    Addtime datetime DEFAULT getdate()
)
GO

CREATE TABLE City (
    id int IDENTITY(1,1) PRIMARY KEY,
    className varchar(50),
    ProvinceID int NOT NULL,
    ProvinceName varchar(50),
    Addtime datetime NOT NULL DEFAULT getdate()
)
GO

CREATE TABLE FriendSite (
    id int IDENTITY(1,1) PRIMARY KEY,
    LinkType int,
    SiteName nvarchar(100),
    SiteUrl nvarchar(255),
    SiteIntro nvarchar(1000),
    logoUrl nvarchar(255),
    SiteAdmin nvarchar(50),
    Email nvarchar(100),
    SitePassWord nvarchar(100),
    IsGood int,
    IsCheck int,
    Orders int,
    typeid int,
    channel varchar(50),
    Addtime datetime NOT NULL DEFAULT getdate()
)
GO

-- Integral_Log.addtime drives the once-a-day check DateDiff(dd,getdate(),addtime)=0.
CREATE TABLE Integral_Log (
    id int IDENTITY(1,1) PRIMARY KEY,
    Num int,
    UserId int,
    Readme varchar(500),
    NetIP varchar(50),
    Types varchar(20),
    addtime datetime DEFAULT getdate()
)
GO

CREATE TABLE point_log (
    id int IDENTITY(1,1) PRIMARY KEY,
    point decimal(18,2),
    NetIp varchar(50),
    UserId int,
    Readme varchar(500),
    UserType int,
    Addtime datetime DEFAULT getdate()
)
GO

CREATE TABLE SacrificeList (
    ID int IDENTITY(1,1) PRIMARY KEY,
    UserName varchar(50),
    TrueName varchar(50),
    Content varchar(1000),
    PhotoId int,
    NetIp varchar(50),
    channelId varchar(50),
    TypeId int,
    classid int,
    UserId int,
    Addtime datetime DEFAULT getdate()
)
GO

CREATE TABLE SaleNumber (
    id int IDENTITY(1,1) PRIMARY KEY,
    Number varchar(50),
    SaleType int,
    MemberPrice decimal(18,2),
    AgentPrice decimal(18,2),
    ReCommend int,
    UserId int,
    AgentID int,
    AgentState int,
    UserState int,
    Addtime datetime DEFAULT getdate()
)
GO

CREATE TABLE UserPhoto (
    id int IDENTITY(1,1) PRIMARY KEY,
    ClassID int,
    photoName varchar(100),
    CreateId int,
    hits int DEFAULT 0,
    Addtime datetime DEFAULT getdate(),
    photoUrl varchar(255),
    Ischeck int,
    Readme text,
    isdel int DEFAULT 0,
    Types int,
    ChannelID int
)
GO

CREATE TABLE UserPhoto_class (
    id int IDENTITY(1,1) PRIMARY KEY,
    ClassName varchar(50),
    Readme varchar(500),
    Addtime datetime DEFAULT getdate()
)
GO

-- Users: lastlogin and loginOutTime are read with Convert.ToDateTime, and RealTime is copied
-- into loginOutTime, so all three default to getdate(). lockuser is int: the code compares its
-- text with "1".
CREATE TABLE Users (
    Userid int IDENTITY(1,1) PRIMARY KEY,
    UserName varchar(50),
    UserEmail varchar(100),
    Article int,
    Pwd varchar(100),
    Sex varchar(10),
    HomePage varchar(255),
    Addtime datetime DEFAULT getdate(),
    logins int NOT NULL DEFAULT 0,
    QQ varchar(50),
    MSN varchar(100),
    lastlogin datetime NOT NULL DEFAULT getdate(),
    loginOutTime datetime NOT NULL DEFAULT getdate(),
    OnlineTime int NOT NULL DEFAULT 0,
    LastIP varchar(50),
    lockuser int NOT NULL DEFAULT 0,
    birthday varchar(50),
    Quesion varchar(100),
    Answer varchar(100),
    UserPhoto varchar(255) DEFAULT '',
    UserDel int NOT NULL DEFAULT 0,
    UserMobile varchar(50),
    userpoint decimal(18,2) NOT NULL DEFAULT 0,
    province int,
    City int,
    integral decimal(18,2) NOT NULL DEFAULT 0,
    Readme text,
    IsOnline int NOT NULL DEFAULT 0,
    RealTime datetime NOT NULL DEFAULT getdate()
)
GO

CREATE TABLE Vote (
    id int IDENTITY(1,1) PRIMARY KEY,
    Title text,
    Select1 varchar(200),
    SumNum1 int,
    Select2 varchar(200),
    SumNum2 int,
    Select3 varchar(200),
    SumNum3 int,
    Select4 varchar(200),
    SumNum4 int,
    Select5 varchar(200),
    SumNum5 int,
    Select6 varchar(200),
    SumNum6 int,
    Select7 varchar(200),
    SumNum7 int,
    Select8 varchar(200),
    SumNum8 int,
    isNew int,
    Addtime datetime NOT NULL DEFAULT getdate(),
    VoteType int
)
GO

-- Tables that the code only reads and updates (no insert in the code).

CREATE TABLE memorial_Type (
    Id int IDENTITY(1,1) PRIMARY KEY,
    TypeName varchar(50),
    TypePoint varchar(20),
    Readme varchar(500),
    Addtime datetime NOT NULL DEFAULT getdate(),
    OrderId int DEFAULT 0,
    TypeInt int DEFAULT 0
)
GO

CREATE TABLE IndexTabAd (
    Id int IDENTITY(1,1) PRIMARY KEY,
    pictext varchar(255),
    picTitle varchar(255),
    addtime datetime DEFAULT getdate()
)
GO

-- GetRecordFromPage: called by Pager.cs (CommandType.StoredProcedure, all nine parameters) and
-- by LoveWall_DAL.cs (exec ... with named arguments). With @IsCount = 1 it returns one row
-- holding the number of rows of @tblName that match @strWhere. Otherwise it returns page
-- @PageIndex (from 1) of @PageSize rows of @RetColumns, filtered by @strWhere (no leading
-- WHERE, may be empty) and ordered by @Orderfld @OrderType. Later pages skip the first rows
-- with "@ident not in (select top n @ident ...)", so @ident must be a unique column. An empty
-- @ident falls back to @Orderfld and then to id; an empty @Orderfld falls back to @ident.
CREATE PROCEDURE GetRecordFromPage
    @tblName varchar(255),
    @RetColumns varchar(1000) = '*',
    @Orderfld varchar(255) = '',
    @PageSize int = 10,
    @PageIndex int = 1,
    @IsCount bit = 0,
    @OrderType varchar(10) = '',
    @strWhere varchar(1500) = '',
    @ident varchar(255) = ''
AS
DECLARE @sql nvarchar(4000)
DECLARE @where varchar(1600)
DECLARE @pagewhere varchar(1600)
DECLARE @order varchar(300)
DECLARE @top varchar(12)
DECLARE @skip varchar(12)
IF @RetColumns = ''
BEGIN
    SET @RetColumns = '*'
END
IF @ident = ''
BEGIN
    SET @ident = @Orderfld
END
IF @ident = ''
BEGIN
    SET @ident = 'id'
END
IF @Orderfld = ''
BEGIN
    SET @Orderfld = @ident
END
IF @PageIndex < 1
BEGIN
    SET @PageIndex = 1
END
SET @where = ''
SET @pagewhere = ' where '
IF @strWhere <> ''
BEGIN
    SET @where = ' where (' + @strWhere + ')'
    SET @pagewhere = @where + ' and '
END
SET @order = ' order by ' + @Orderfld + ' ' + @OrderType
SET @top = @PageSize
SET @skip = @PageSize * (@PageIndex - 1)
SET @sql = 'select top ' + @top + ' ' + @RetColumns + ' from ' + @tblName + @where + @order
IF @PageIndex > 1
BEGIN
    SET @sql = 'select top ' + @top + ' ' + @RetColumns + ' from ' + @tblName + @pagewhere + @ident + ' not in (select top ' + @skip + ' ' + @ident + ' from ' + @tblName + @where + @order + ')' + @order
END
IF @IsCount = 1
BEGIN
    SET @sql = 'select count(*) from ' + @tblName + @where
END
EXEC (@sql)
GO

-- Tables used only by the DAL classes missing from the first commit (Memorial_DAL,
-- AncestralHall_DAL, NetMu_DAL, Temple_DAL, FindFamilyDAL, MusicDAL, Province_DAL).
-- Columns come from their models and from the SQL in UI_Page.cs and the BLL.

-- memorial: named in UI_Page.cs; columns from memorial_model. Hot is int (the model's decimal
-- reads it), and the two IndexTop times may be NULL.
CREATE TABLE memorial (
    id int IDENTITY(1,1) PRIMARY KEY,
    Numid varchar(50),
    Names varchar(100),
    Surname varchar(50),
    UserName varchar(50),
    OtherName varchar(50),
    Picture varchar(255),
    Sex varchar(10),
    Nation varchar(50),
    Place varchar(100),
    Occupation varchar(100),
    Belief varchar(50),
    Birthday varchar(50),
    LunarCalendar_Birth varchar(50),
    DepartTime varchar(50),
    LunarCalendar_depart varchar(50),
    Surname_two varchar(50),
    UserName_two varchar(50),
    OtherName_two varchar(50),
    Picture_two varchar(255),
    Sex_two varchar(10),
    Nation_two varchar(50),
    Place_two varchar(100),
    Occupation_two varchar(100),
    Belief_two varchar(50),
    Birthday_two varchar(50),
    LunarCalendar_Birth_two varchar(50),
    DepartTime_two varchar(50),
    LunarCalendar_depart_two varchar(50),
    BirthType varchar(20),
    DepartType varchar(20),
    BirthType_Two varchar(20),
    DepartType_Two varchar(20),
    IsEncrypt int DEFAULT 0,
    GetPwd varchar(50),
    ReadMe text,
    CreateId int,
    Province int,
    City int,
    Hot int NOT NULL DEFAULT 0,
    Memorial_Type int,
    Addtime datetime NOT NULL DEFAULT getdate(),
    NetIp varchar(50),
    IsCheck int DEFAULT 0,
    IsWelfare int DEFAULT 0,
    IsCommend int DEFAULT 0,
    Ishot int DEFAULT 0,
    MusicId int DEFAULT 0,
    IsDel int DEFAULT 0,
    IsIndexTop int DEFAULT 0,
    IsOnlineSign int DEFAULT 0,
    IndexTop_BeginTime datetime,
    IndexTop_Endtime datetime,
    TempleId int DEFAULT 0
)
GO

-- AncestralHall: named in UI_Page.cs; columns from AncestralHall_Model. AncestralHallId is the
-- clan's number string (filtered as AncestralHallId='..'); Id is the key that
-- AncestralHallItems/AncestralHallBBS.AncestralHallId refer to.
CREATE TABLE AncestralHall (
    Id int IDENTITY(1,1) PRIMARY KEY,
    AncestralHallId varchar(50),
    Name varchar(100),
    PreName varchar(20),
    CreateId int,
    Province int,
    City int,
    Introduction text,
    MusicId int DEFAULT 0,
    TempleId int DEFAULT 0,
    CreateTime datetime DEFAULT getdate(),
    IsCheck int DEFAULT 0,
    IsDel int DEFAULT 0,
    AcceeCount int NOT NULL DEFAULT 0,
    IsIntro int NOT NULL DEFAULT 0
)
GO

-- NetMu: named in UI_Page.cs and NetMuBLL.cs; columns from NetMu_Model plus the flags that
-- the UI filters on and the BLL sets (Ischeck, isdel, IsIntro, MusicId).
CREATE TABLE NetMu (
    id int IDENTITY(1,1) PRIMARY KEY,
    MuId varchar(50),
    MuName varchar(100),
    Province int,
    City int,
    CreateId int,
    TemplateId int,
    Hot int NOT NULL DEFAULT 0,
    CreateDate datetime DEFAULT getdate(),
    IsCheck int DEFAULT 0,
    IsDel int DEFAULT 0,
    IsIntro int DEFAULT 0,
    MusicId int DEFAULT 0
)
GO

-- Temple: the skin (template) table; the code does not name it. Point is int: Temple.cs reads
-- it with isNumber_int as well as isNumber_decimal.
CREATE TABLE Temple (
    Id int IDENTITY(1,1) PRIMARY KEY,
    TempleName varchar(50),
    TemplePath varchar(100),
    Thumbimg varchar(255),
    Point int DEFAULT 0,
    Addtime datetime DEFAULT getdate(),
    ChannelID int,
    Types int DEFAULT 0
)
GO

-- FindFamily: named by FindFamilyBLL.cs (dt.TableName); columns from FindFamilyModel.
CREATE TABLE FindFamily (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Title varchar(200),
    ItemName int,
    PreName varchar(20),
    PostfixName varchar(20),
    OtherName varchar(50),
    Sex varchar(10),
    Age int,
    Birthday varchar(50),
    DepartBirthday varchar(50),
    BirthType varchar(20),
    Nation varchar(50),
    BirthPlace varchar(100),
    Country varchar(100),
    Work varchar(100),
    LostPlace varchar(100),
    Phone varchar(50),
    Telephone varchar(50),
    Email varchar(100),
    Qq varchar(50),
    ContactAddress varchar(200),
    LostPerInfo text,
    RegisterTime datetime DEFAULT getdate(),
    CreateId int,
    IsCheck int DEFAULT 0,
    IsDel int DEFAULT 0,
    Photo varchar(255),
    AcceeCount int DEFAULT 0,
    TempleId int DEFAULT 0,
    MusicId int DEFAULT 0,
    IsIntro int DEFAULT 0
)
GO

-- Music: the background music table; the code does not name it. Columns from MusicModel.
CREATE TABLE Music (
    id int IDENTITY(1,1) PRIMARY KEY,
    MusicName varchar(100),
    MusicPath varchar(255),
    MusicType int DEFAULT 0,
    CreateId int DEFAULT 0,
    AddTime datetime DEFAULT getdate()
)
GO

-- Province: the code does not name it; City.ProvinceID refers to Province.Id.
CREATE TABLE Province (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ClassName varchar(50),
    Addtime datetime NOT NULL DEFAULT getdate()
)
GO
