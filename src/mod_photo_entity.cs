/*
 * Describes one row of the photo table for BaseDAL<T>: twelve private fields back read-write
 * properties, and the Schema overrides name the table "photo" and its key "p_id". None of the
 * properties carries BaseEntityIgnoreAttribute, so addOne and modOne write every one of them
 * except the key, c_id and c_title included, and p_date is sent as the text of
 * DateTime.ToString(). p_id is left out of an INSERT unless bAddId is true, and updates match it
 * in their WHERE clause.
 */
using System;

namespace MeldeBex
{
    /// <summary>
    /// 请仅在此处以及BLL作用域类中使用
    /// </summary>
    public class mod_photo_item : BaseEntity
    {
        
        #region private Members

        private int _p_id;
        private int _a_id;
        private int _c_id;
        private string _c_title;
        private string _p_title;
        private string _p_url;
        private string _p_desc;
        private string _p_photo;
        private string _p_filename;
        /// <summary>
        /// A date that was never set holds DateTime.MinValue, and BaseDAL writes that default as
        /// text like any other date.
        /// </summary>
        private DateTime _p_date;
        private int _p_new;
        private int _p_deleted;
		
		#endregion

        #region Attributes  ////////////////////////////////////////////////////////////

            public int p_id
            {
                    get { return this._p_id; }
                    set { this._p_id = value; }
            }

            public int a_id
            {
                    get { return this._a_id; }
                    set { this._a_id = value; }
            }

            public int c_id
            {
                    get { return this._c_id; }
                    set { this._c_id = value; }
            }

            public string c_title
            {
                    get { return this._c_title; }
                    set { this._c_title = value; }
            }

            public string p_title
            {
                    get { return this._p_title; }
                    set { this._p_title = value; }
            }

            public string p_url
            {
                get { return this._p_url; }
                set { this._p_url = value; }
            }

            public string p_desc
            {
                    get { return this._p_desc; }
                    set { this._p_desc = value; }
            }

            public string p_photo
            {
                    get { return this._p_photo; }
                    set { this._p_photo = value; }
            }

            public string p_filename
            {
                    get { return this._p_filename; }
                    set { this._p_filename = value; }
            }

            public DateTime p_date
            {
                    get { return this._p_date; }
                    set { this._p_date = value; }
            }

            public int p_new
            {
                    get { return this._p_new; }
                    set { this._p_new = value; }
            }

            public int p_deleted
            {
                    get { return this._p_deleted; }
                    set { this._p_deleted = value; }
            } 
        #endregion

        #region Schema   ////////////////////////////////////////////////////////////

        /// <summary>
        /// 表名
        /// </summary>
        public override string Schema_TableName
        {
            get { return"photo";}
        }


        /// <summary>
        /// 表主键字段名
        /// </summary>
        public override string Schema_KeyField
        {
            get { return "p_id"; }
        }

        #endregion

        #region Functions ///////////////////////////////////////////////////////

        /// <summary>
        /// 无任何参数的构造函数
        /// </summary>
        public mod_photo_item()
        {

        }

        /// <summary>
        /// Reached through BaseDAL's Activator.CreateInstance(typeof(T), new object()) calls when
        /// only the schema names or command builders are needed; fillList uses the parameterless
        /// constructor instead.
        /// </summary>
        public mod_photo_item(object nop):base(nop)
        {

        }

        public mod_photo_item(int id):base(id)
        {

        }

        #endregion
    }
}
