using System;

namespace TELRAVIK.Hardware.Industrial
{
	/// <summary>
	/// 软件错误类型。
	/// </summary>
	public enum SoftErrors
	{
		/// <summary>
		/// 无效的参数。
		/// </summary>
		InvalidArgument
	}

	/// <summary>
	/// 软件异常：设备操作与参数检查的错误。
	/// </summary>
	public class SoftException:Exception
	{
		private EquipIOResults equipIOResult=EquipIOResults.UnknownError;

		/// <summary>
		/// 一般错误。
		/// </summary>
		public SoftException(string message):base(message)
		{
		}

		/// <summary>
		/// 指定类型的错误，如无效的参数。
		/// </summary>
		public SoftException(SoftErrors error,string paramName,string message)
			:base(error.ToString()+"（"+paramName+"）："+message)
		{
		}

		/// <summary>
		/// 设备IO错误。
		/// </summary>
		public SoftException(EquipIOResults result,string message)
			:base(result.ToString()+"："+message)
		{
			this.equipIOResult=result;
		}

		/// <summary>
		/// 设备对某通道的操作错误。
		/// </summary>
		public SoftException(EquipIOResults result,string equipName,string chnNo,string operate)
			:this(result,equipName+"的"+chnNo+"号通道不支持"+operate+"操作。")
		{
		}

		/// <summary>
		/// 设备IO操作的结果。
		/// </summary>
		public EquipIOResults EquipIOResult
		{
			get{return equipIOResult;}
		}
	}
}
