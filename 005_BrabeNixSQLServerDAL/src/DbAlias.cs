// db：各DAL类中使用的数据库操作类名，即DbHelper
global using db = BrabeNix.SQLServerDAL.DbHelper;
