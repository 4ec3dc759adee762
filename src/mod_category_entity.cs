/*
 * One category of an album. Its properties are the columns of the category table, with c_id as the
 * key and a_id linking the category to its album. The three constructors only forward to
 * BaseEntity, so the choice between blank record, schema-only instance and load by key is made
 * there.
 */
using System;

namespace MeldeBex
{
    /// <summary>
    /// 请仅在此处以及BLL作用域类中使用
    /// </summary>
    public class mod_category_item : BaseEntity
    {

        #region private Members

        private int _c_id;
        private int _a_id;
        private int _c_count;
        private string _c_title;
        private string _c_cover;
        private string _c_url;
        private string _c_path;
        private DateTime _c_date;

        #endregion

        #region Attributes  ////////////////////////////////////////////////////////////

        /// <summary>
        /// As the key field, c_id becomes the identity column in CreateTable; a new blank record
        /// starts at 0.
        /// </summary>
        public int c_id
        {
            get { return this._c_id; }
            set { this._c_id = value; }
        }

        public int a_id
        {
            get { return this._a_id; }
            set { this._a_id = value; }
        }

        public int c_count
        {
            get { return this._c_count; }
            set { this._c_count = value; }
        }

        public string c_title
        {
            get { return this._c_title; }
            set { this._c_title = value; }
        }

        public string c_cover
        {
            get { return this._c_cover; }
            set { this._c_cover = value; }
        }

        public string c_url
        {
            get { return this._c_url; }
            set { this._c_url = value; }
        }

        public string c_path
        {
            get { return this._c_path; }
            set { this._c_path = value; }
        }

        /// <summary>
        /// DateTime properties become date columns. A record built without a database row holds
        /// DateTime.MinValue here.
        /// </summary>
        public DateTime c_date
        {
            get { return this._c_date; }
            set { this._c_date = value; }
        }

        #endregion

        #region Schema   ////////////////////////////////////////////////////////////

        /// <summary>
        /// 表名
        /// </summary>
        public override string Schema_TableName
        {
            get { return "category"; }
        }


        /// <summary>
        /// 表主键字段名
        /// </summary>
        public override string Schema_KeyField
        {
            get { return "c_id"; }
        }

        #endregion

        #region Functions ///////////////////////////////////////////////////////

        /// <summary>
        /// 无任何参数的构造函数 新建空记录时使用
        /// </summary>
        public mod_category_item()
        {

        }

        /// <summary>
        /// DataProvider uses this constructor when it creates tables. It reads nothing from the
        /// database, and the string properties stay null.
        /// </summary>
        public mod_category_item(object nop)
            : base(nop)
        {

        }

        /// <summary>
        /// Loads the row whose c_id equals id; if there is none, the fields keep their defaults
        /// instead of raising an error.
        /// </summary>
        public mod_category_item(int id)
            : base(id)
        {

        }

        #endregion
    }
}
