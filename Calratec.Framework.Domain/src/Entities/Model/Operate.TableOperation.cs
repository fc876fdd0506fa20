using System;

#pragma warning disable 1591   

namespace Calratec.Framework.Domain.Entities.Model
{
	public partial class Operate
	{
		/// <summary>
		/// Controls whether an operation on a table is shown for a role, keyed by TableName and
		/// OperateName.
		/// </summary>
		public Operate(){}
  
		/// <summary>
		/// 表名称
		/// </summary>
		public string TableName{get;set;}
		/// <summary>
		/// 操作类型
		/// </summary>
		public string OperateName{get;set;}
		/// <summary>
		/// 别名
		/// </summary>
		public string OperateAsName{get;set;}
		/// <summary>
		/// 是否允许显示
		/// </summary>
		public bool IsShow{get;set;}
	}
}
