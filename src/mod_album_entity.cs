/*
 * Describes one row of the album table for BaseDAL<T>: six private fields back read-write
 * properties named after its columns, and the Schema overrides name the table "album" and its key
 * "a_id". No property here carries BaseEntityIgnoreAttribute, so BaseDAL's insert and update write
 * all of them, leaving a_id out of an INSERT by default and matching it in the UPDATE's WHERE
 * clause.
 */
namespace MeldeBex
{
    /// <summary>
    /// 请仅在此处以及BLL作用域类中使用
    /// </summary>
    public class mod_album_item : BaseEntity
    {

        #region private Members

        private int _a_id;
        private string _a_title;
        private string _a_url;
        private string _a_type;
        private string _a_tags;
        private string _a_path;

        #endregion

        #region Attributes  ////////////////////////////////////////////////////////////

        public int a_id
        {
            get { return this._a_id; }
            set { this._a_id = value; }
        }

        public string a_title
        {
            get { return this._a_title; }
            set { this._a_title = value; }
        }

        public string a_url
        {
            get { return this._a_url; }
            set { this._a_url = value; }
        }

        public string a_type
        {
            get { return this._a_type; }
            set { this._a_type = value; }
        }

        public string a_tags
        {
            get { return this._a_tags; }
            set { this._a_tags = value; }
        }

        public string a_path
        {
            get { return this._a_path; }
            set { this._a_path = value; }
        }

        #endregion

        #region Schema   ////////////////////////////////////////////////////////////

        /// <summary>
        /// 表名
        /// </summary>
        public override string Schema_TableName
        {
            get { return "album"; }
        }


        /// <summary>
        /// 表主键字段名
        /// </summary>
        public override string Schema_KeyField
        {
            get { return "a_id"; }
        }

        #endregion

        #region Functions ///////////////////////////////////////////////////////

        /// <summary>
        /// 无任何参数的构造函数 新建空记录时使用
        /// </summary>
        public mod_album_item()
        {

        }

        /// <summary>
        /// BaseDAL's Activator.CreateInstance(typeof(T), new object()) calls reach this constructor
        /// when they need only the schema names, while fillList uses the parameterless one.
        /// </summary>
        public mod_album_item(object nop)
            : base(nop)
        {

        }

        public mod_album_item(int id)
            : base(id)
        {

        }

        #endregion
    }
}
