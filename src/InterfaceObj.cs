/*
 * Holds string settings for reaching a database row and its blob column: table, key column and
 * value, blob column, file name, database type and code, login ID and password, application path,
 * and organization code. Each public property reads and writes its own private field with no
 * checks, so values pass through unchanged in either direction. ConnectString alone has no setter.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using BPM.BusinessFacade.IC; 
using System.Web ;
using NG;
using NG.Data;


namespace CommonService
{
	/// <summary>
	/// Because the class is marked serializable, every private field below, including the password,
	/// is part of its serialized state.
	/// </summary>
	[Serializable	]
	public class InterfaceObj
	{
		public InterfaceObj()
		{

		}

		/// <summary>
		/// Each field starts as an empty string rather than null, so a getter returns null only
		/// after a caller assigns null through the matching setter.
		/// </summary>
		string _DataSource="";
		string _TableName="";
		string _KeyColName="";
		string _KeyValue="";
		string _BlobColName="";
		string _FileName="";
		string _dbtype="";
		string _dbcode="";
		string _useid="";
		string _pwd="";
		string _ApplicationPath="";
		string _connectstr="";
		string _oCode="";

		public string DataSource
		{
			get{return _DataSource;}
			set{_DataSource=value;}
		}
		public string TableName
		{
			get{return _TableName;}
			set{_TableName=value;}
		}
		public string KeyColName
		{
			get{return _KeyColName;}
			set{_KeyColName=value;}
		}
		public string KeyValue
		{
			get{return _KeyValue;}
			set{_KeyValue=value;}
		}
		public string BlobColName			
		{
			get{return _BlobColName;}
			set{_BlobColName=value;}
		}
		public string FileName
		{
			get{return _FileName;}
			set{_FileName=value;}
		}

		/// <summary>
		/// 数据库类型
		/// </summary>
		public string DBType
		{
			get{return _dbtype;}
			set{_dbtype=value;}
		}

		/// <summary>
		/// 数据库代号
		/// </summary>
		public string DBCode
		{
			get{return _dbcode;}
			set{_dbcode=value;}
		}

		/// <summary>
		/// 登陆ID
		/// </summary>
		public string UseID
		{
			get{return _useid;}
			set{_useid=value;}
		}

		/// <summary>
		/// 登陆密码
		/// </summary>
		public string PWD
		{
			get{return _pwd;}
			set{_pwd=value;}
		}

		/// <summary>
		/// Application路径
		/// </summary>
		public string ApplicationPath
		{
			get{return _ApplicationPath;}
			set{_ApplicationPath = value;}
		}

		/// <summary>
		/// 只读属性, 数据库连接字符串
		/// </summary>
		public string ConnectString
		{
			// With no setter, _connectstr can only be changed by code inside this class.
			get{return _connectstr;}
		}

		/// <summary>
		/// 组织机构代码
		/// </summary>
		public string OCode
		{
			get
			{
				return _oCode;
			}
			set
			{
				_oCode = value;
			}
		}

	}
}
