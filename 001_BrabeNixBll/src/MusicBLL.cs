/*
 * Background-music records are read and changed through a data-access object from Conn, and the
 * list can also be bound into a WebForms DropDownList. BindSelectedMusic rebuilds the list through
 * BindMusic and then picks an item. MusicPath turns a stored record into a path, using the site
 * install directory when the path is relative.
 */
using BrabeNix.IDAL;
using BrabeNix.DALFactory;
using BrabeNix.Model;
using System.Data;
using System.Web.UI.WebControls;
using BrabeNix.Common;
namespace BrabeNix.Bll
{
    /// <summary>
    /// 背景音频逻辑处理层
    /// </summary>
    public class MusicBLL
    {
        private IMusic musicDAL = Conn.CreateMusic();
        /// <summary>
        /// 获取数据集合
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string filter)
        {
            return musicDAL.GetDataTable(filter);
        }
        /// <summary>
        /// 根绝行获取音频实体
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public MusicModel GetModel(DataRow row)
        {
          return  musicDAL.GetModel(row);
        }
        /// <summary>
        /// 获取一条数据信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MusicModel GetModel(int id)
        {
            MusicModel model = new MusicModel();
            // Looks up records with the filter " id=N". The loop leaves the model from the last
            // matching row, or a new empty model when nothing matches.
            DataTable dt = GetDataTable(" id="+id);
            foreach (DataRow dr in dt .Rows )
            {
                model = musicDAL.GetModel(dr);
            }
            return model ;
        }
        /// <summary>
        /// 音频列表
        /// </summary>
        /// <returns></returns>
        public DataTable queryAllMusic()
        {
            return musicDAL.queryAllMusic();
        }

        public int AddMusic(MusicModel model)
        {
            return musicDAL.AddMusic(model);
        }

        public int UpdateMusic(MusicModel model)
        {
            return musicDAL.UpdateMusic(model);
        }

        public int DeleteMusic(int Id)
        {
            return musicDAL.DeleteMusic(Id);
        }
        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        /// <returns></returns>
        public DropDownList BindMusic(DropDownList ddlMusic)
        {
            ddlMusic.Items.Clear();
            // The placeholder item with value "0" is always added first after the list is cleared,
            // so a selection of 0 means no music is chosen.
            ListItem li1 = new ListItem();
            li1.Value = "0";
            li1.Text = "--请选择背景音乐--";
            ddlMusic.Items.Add(li1);
            DataTable dt = queryAllMusic();
            foreach (DataRow dr in dt.Rows)
            {
                ListItem li = new ListItem();
                li.Value = dr["id"].ToString();
                li.Text = dr["MusicName"].ToString();
                ddlMusic.Items.Add(li);
            }
            return ddlMusic;
        }
        /// <summary>
        /// 绑定下拉列表--并指定选择项
        /// </summary>
        /// <returns></returns>
        public void BindSelectedMusic(int MusicId,DropDownList ddlMusic)
        {
            ddlMusic = BindMusic(ddlMusic);
            // Selecting "0" first makes the placeholder the fallback when MusicId matches no item.
            // If several items match, the last one wins.
            ddlMusic.SelectedValue = "0";
            foreach (ListItem li in ddlMusic.Items)
            {
                if (StringHelper.isNumber_int(li.Value) == MusicId)
                {
                    ddlMusic.SelectedValue = li.Value;
                }
            }
        }

        /// <summary>
        /// 查询当前音频路径
        /// </summary>
        /// <param name="MusicId"></param>
        /// <returns></returns>
        public string MusicPath(int MusicId)
        {
            string Path = "";
            try
            {
                // Ids of 0 or below yield an empty path without any lookup.
                if (MusicId > 0)
                {
                    MusicModel model = Music_Bll.CreateNew.GetModel(MusicId);
                    // Type 0 stores a path relative to the install directory: with InstallDir "/"
                    // and MusicPath "music/a.mp3" the result is "/music/a.mp3". Any other type
                    // returns the stored path unchanged. An empty or null relative path stays "".
                    if (model.MusicType == 0)
                    {
                        if ((model.MusicPath ?? "") != "")
                        {
                            Path = System_Lable.SystemGetCache.InstallDir + model.MusicPath;
                        }
                    }
                    else
                    {
                        Path = model.MusicPath;
                    }
                }
            }
            catch
            {
                // Any failure during the lookup or while building the path yields an empty path
                // instead of an exception.
                Path = "";
            }
            return Path;
        }
    }
}
