/*
 * Chooses where user login data is kept. A Types value of 0 creates Cookies_Property and any other
 * value creates Session_Property, both loaded by name from the BrabeNix.Bll assembly.
 * Assembly.CreateInstance returns null when the type name is not found.
 */
using System.Reflection;
namespace BrabeNix.Bll
{
    public class SaveType_Factory
    {
        private static UserSave_Property Property = new UserSave_Property();
        public static BrabeNix.IDAL.IUserSaveType_Property Create()
        {
            string className;
            string objType;
            className = "BrabeNix.Bll";
            objType = "";
            if (Property.Types == 0)
            {
                //cookies
                objType = className + ".Cookies_Property";
            }
            else
            {
                //session
                objType = className + ".Session_Property";
            }

            return (BrabeNix.IDAL.IUserSaveType_Property)Assembly.Load(className).CreateInstance(objType);
        }

    }
}
