using System;
using System.Drawing;

namespace TELRAVIK.Hardware.CardIdentify
{
	/// <summary>
	/// 证卡类型。
	/// </summary>
	[Explanation("证卡类型")]
	public enum CardTypes
	{
		/// <summary>
		/// 身份证。
		/// </summary>
		[Explanation("身份证")]
		IDCard=0,
		/// <summary>
		/// 照片。
		/// </summary>
		[Explanation("照片")]
		Photo=1
	}

	/// <summary>
	/// 设备上的扫描按钮按下后触发的事件委托。
	/// </summary>
	public delegate void ButtonScanEventHandler(object sender,ButtonScanEventArgs e);

	/// <summary>
	/// 识读设备接口。
	/// </summary>
	/// <remarks>具体的识读设备驱动程序集中实现该接口的类由CardIdentifyEquips加载，
	/// 实现类要有一个以Control parent为参数的构造函数。</remarks>
	public interface ICardIdentifyEquipment
	{
		/// <summary>
		/// 设备上的扫描按钮按下并扫描完成后发生。
		/// </summary>
		event ButtonScanEventHandler ButtonSacn;

		/// <summary>
		/// 释放设备。
		/// </summary>
		void UnInitialize();

		/// <summary>
		/// 设备图标。
		/// </summary>
		Image LogoImage{get;}

		/// <summary>
		/// 设备名称。
		/// </summary>
		string EquipmentName{get;}

		/// <summary>
		/// 设备描述。
		/// </summary>
		string EquipmentRemark{get;}

		/// <summary>
		/// 设备驱动版本。
		/// </summary>
		string EquipVersion{get;}

		/// <summary>
		/// 设备提供的操作项目。
		/// </summary>
		EquitOpItem[] OpItems{get;}

		/// <summary>
		/// 建议操作项目横向排列（每个操作一个按钮）。
		/// </summary>
		bool SuggestHorizontal{get;}

		/// <summary>
		/// 执行指定的操作项目进行扫描。
		/// </summary>
		/// <returns>扫描结果，失败时返回null。</returns>
		CardIdentifyResult Scan(EquitOpItem opItem);

		/// <summary>
		/// 显示设备参数对话框。
		/// </summary>
		void ShowParamDlg();
	}
}
