/*
 * Describes one table column (its data type, title, size and primary-key flag) in the form the
 * helper's create-table, append-field and alter-field methods take.
 */
namespace DORNEVAN.DBHelper
{
	/// <summary>
	/// Summary description for DBDataField.
	/// </summary>
	public class DBDataField
	{
		public DBHelperEnums.DBDataType  FieldType;
		public string                    FieldTitle;
		public int                       FieldSize;
		public bool                      isPrimeKey;

		public DBDataField(DBHelperEnums.DBDataType _type, string _title, int _size, bool _iskey)
		{
			FieldType  = _type;
			FieldTitle = _title;
			FieldSize  = _size;
			isPrimeKey = _iskey;
		}

		/// <summary>
		/// The shorter constructors chain to the four-argument one, so an omitted size becomes 0
		/// and an omitted key flag becomes false.
		/// </summary>
		public DBDataField(DBHelperEnums.DBDataType _type, string _title) : this(_type, _title, 0, false)
		{
		}

		public DBDataField(DBHelperEnums.DBDataType _type, string _title, bool _iskey) : this(_type, _title, 0, _iskey)
		{
		}

		public DBDataField(DBHelperEnums.DBDataType _type, string _title, int _size) : this(_type, _title, _size, false)
		{
		}
	} // end class
} // end namespace
