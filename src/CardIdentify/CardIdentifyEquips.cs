/*
 * Finds card identification device drivers by reflection and records which of them are in use in
 * an XML key/value file beside the executable. Load scans the startup folder for matching driver
 * DLLs and records an Explanation for every concrete type implementing ICardIdentifyEquipment. It
 * creates an instance, passing the parent control, only for types whose name is marked "true" in
 * the file. AddUsing and RemoveUsing write that flag, then call Load again with the control stored
 * by the last Load, so both lists are rebuilt from scratch. EquitOpItem and CardIdentifyResult are
 * plain holders for UI operations and for the fields read from a card.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using TELRAVIK.Data;
using TELRAVIK.Forms;
using System.IO;

namespace TELRAVIK.Hardware.CardIdentify
{
	/// <summary>
	/// 设备操作项目。用于用户界面菜单及工具条等显示。
	/// </summary>
	public class EquitOpItem
	{
		private string name="";
		private string text="";
		private Image image;
		private Keys shortCut=Keys.None;
		private ICardIdentifyEquipment cardIdentifyEquipment;

		public EquitOpItem(ICardIdentifyEquipment cardIdentifyEquipment,string name,string text,Image image,Keys shortCut)
		{
			this.cardIdentifyEquipment =cardIdentifyEquipment;
			this.name =name;
			this.text =text;
			this.image =image;
			this.shortCut=shortCut;
		}

		/// <summary>
		/// The shorter overloads chain to the full constructor, defaulting the shortcut to
		/// Keys.None and then the image to null.
		/// </summary>
		public EquitOpItem(ICardIdentifyEquipment cardIdentifyEquipment,string name,string text,Image image):this(cardIdentifyEquipment,name,text,image,Keys.None)
		{}

		public EquitOpItem(ICardIdentifyEquipment cardIdentifyEquipment,string name,string text):this(cardIdentifyEquipment,name,text,null)
		{}

		/// <summary>
		///名称。
		/// </summary>
		public string Name
		{
			get {return name;}
		}

		/// <summary>
		/// 图片。
		/// </summary>
		public System.Drawing.Image Image
		{
			set {image=value;}
			get {return image;}
		}

		/// <summary>
		/// 文本。
		/// </summary>
		public string Text
		{
			set {text=value;}
			get {return text;}
		}

		/// <summary>
		/// 快捷键。
		/// </summary>
		public System.Windows.Forms.Keys ShortCut
		{
			set {shortCut=value;}
			get {return shortCut;}
		}

		/// <summary>
		/// 识读设备接口。
		/// </summary>
		public ICardIdentifyEquipment CardIdentifyEquipment
		{
			get {return cardIdentifyEquipment;}
		}
	}

	/// <summary>
	/// 接口返回信息的中间类
	/// </summary>
	/// <remarks>扫描得到图像，或读取卡之后获取卡上信息的结果类。客户端程序通过该类获得扫描结果信息。
	/// 使用本类的CardType属性获得所有扫描毕读取到的卡类型；使用本类的ResultCode获得设备返回代码。有关
	/// 返回代码的意义参见每个识读设备的用户界面手册。若扫描的为身份证则有如下属性是有效的，可供使用：
	/// Image,Name,Sex,People,Birthday,Address,Signdate,Validterm,Number,other,HeadImage。
	/// </remarks>
	public class CardIdentifyResult
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="cardType">证卡类型。</param>
		/// <param name="resultCode">设备返回代码。</param>
		public CardIdentifyResult(CardTypes cardType,int resultCode)
		{
			// The result code is fixed here and has only a getter, while the card type can be
			// changed later through its setter.
			miCardType = cardType;
			miResultCode = resultCode;
		}


		private CardTypes miCardType;
		/// <summary>
		/// 证卡类型。该属性可以被动态的修改为用户期望的类型。
		/// </summary>
		public CardTypes CardType
		{
			get { return miCardType; }
            set { miCardType = value; }
		}

		private int miResultCode;
		/// <summary>
		/// 设备返回代码。仅仅具有设备内部意义，通常不同的设备对相同的返回代码有不同的解释。
		/// </summary>
		public int ResultCode
		{
			get { return miResultCode; }
		}

		private System.Drawing.Image mcImage = null;
		/// <summary>
		/// 所有证件共用图像属性，指整个扫描的图像。
		/// </summary>
		public System.Drawing.Image Image
		{
			set { mcImage = value; }
			get{ return mcImage;}
		}

		/// <summary>
		/// The text fields start as empty strings, so a device that fills only some of them leaves
		/// the rest empty rather than null.
		/// </summary>
		private string msName = "";
		/// <summary>
		/// 身份证人名信息属性。
		/// </summary>
		public string Name
		{
			set { msName = value; }
			get{ return msName;}
		}

		private string msSex = "";
		/// <summary>
		/// 身份证性别信息属性。
		/// </summary>
		public string Sex
		{
			get { return msSex; }
			set { msSex = value; }
		}

		private string msPeople = "";
		/// <summary>
		/// 身份证人民信息属性。
		/// </summary>
        public string People
		{
			get { return msPeople; }
			set { msPeople = value; }
		}

		private string msBirthday = "";
		/// <summary>
		/// 身份证出生日期信息属性。
		/// </summary>
        public string Birthday
		{
			get { return msBirthday; }
			set { msBirthday = value; }
		}

		private string msAddress = "";
		/// <summary>
		/// 身份证住址信息属性。
		/// </summary>
		public string Address
		{
			get { return msAddress; }
			set { msAddress = value; }
		}

		private string msSigndate = "";
		/// <summary>
		/// 身份证签发日期信息属性。
		/// </summary>
		public string Signdate
		{
			get { return msSigndate; }
			set { msSigndate = value; }
		}

		private string msValidterm = "";
		/// <summary>
		/// 身份证有效期信息属性。
		/// </summary>
        public string Validterm
		{
			get { return msValidterm; }
			set { msValidterm = value; }
		}

		private string msNumber = "";
		/// <summary>
		/// 身份证识别码信息属性。
		/// </summary>
        public string Number
		{
			get { return msNumber; }
			set { msNumber = value; }
		}

		private string msOther = "";
		/// <summary>
		/// 身份证其他信息属性。
		/// </summary>
        public string Other
		{
			set { msOther = value; }
			get { return msOther;}
		}

		private System.Drawing.Image mcHeadImage = null;
		/// <summary>
		/// 身份证照片信息属性。
		/// </summary>
		public System.Drawing.Image HeadImage
		{
			set { mcHeadImage = value; }
			get{ return mcHeadImage;}
		}

	}

	/// <summary>
	/// 所有识读设备集合。
	/// </summary>
	/// <remarks>TELRAVIK.Hardware.dll中存储的是设备驱动程序的辅助模块，而本程序集则存储的是
	/// 具体识读设备硬件程序专用的驱动程序。所有专用的设备驱动程序集都应以程序集保存。类名称以NI.Hardware.CardIdentify开头。
	/// 如果新的驱动程序中有重复的类名称，请使用别名应用。</remarks>
	public static class CardIdentifyEquips
	{
		//存放找到的所有具体识读设备的信息。
		private static List<Explanation> allScannerInfos=new List<Explanation>();
		//保存所有的可使用（指目前）识读设备。
		private static List<ICardIdentifyEquipment> useScanners=new List<ICardIdentifyEquipment>();

		/// <summary>
		/// The path is built once, by appending the file name directly to the value returned by
		/// GetValidPath.
		/// </summary>
		private static readonly string usingEquipInfoFile=DirFileIO.GetValidPath(Application.StartupPath)+ "cardIdentifys.xml";
		/// <summary>
		/// Remembered so that AddUsing and RemoveUsing can run Load again. It stays null until Load
		/// is first called, and in that case they skip the reload.
		/// </summary>
		private static Control parentForm;

		/// <summary>
		/// 加载所有可用的识读设备。
		/// </summary>
		public static void Load(Control parent)
		{
			parentForm=parent;
			//首先加载同目录下的各个程序集。
			allScannerInfos.Clear();

			// Devices from the previous load are uninitialized before the list is emptied, so a
			// reload does not leave old instances initialized.
			foreach(  ICardIdentifyEquipment scanner in useScanners)
			{
				scanner.UnInitialize ();
			}
			useScanners.Clear (  );
			
			// Only DLLs whose file names match this pattern are examined.
			string[] files = Directory.GetFiles(DirFileIO.GetValidPath(Application.StartupPath),"TELRAVIK.Hardware.CardIdentify.*.dll");

			//加载每个程序集并检索每个类型,如果类型是ICardIdentifyEquipment的实现，则
			//取得其说明.
			for(int i=0;i<files.GetLength (0);i++)
			{
				Assembly asb=GetAssembly(files[i]);
				// A file that fails to load is skipped without any message.
				if(asb==null)continue;
				try
				{
					Type[] types=asb.GetTypes();

					foreach(Type type in types)
					{
						Type[] intfs=type.GetInterfaces();

						foreach(Type intf in intfs)
						{
							// Only a creatable type that implements ICardIdentifyEquipment directly by
							// this exact interface is counted, and only once because of the break
							// below.
							if(!intf.Equals(typeof(ICardIdentifyEquipment)) || type.IsAbstract)continue;

							// A type with no explanation gets one built from its full name. That
							// name then also serves as the key looked up in the XML file.
							Explanation info=Explanation.GetTypeExplanation(type);
							if(info==null)
								info=new Explanation(type.FullName,type.FullName+"识别设备。",null,null);

							// Every concrete implementation is listed as available. IsUsing reads
							// the XML file again for each one, and only types flagged true are
							// instantiated, which needs a constructor that accepts a Control.
							allScannerInfos.Add(info);

							//初始化每个设备。
							if(IsUsing(info.Name))
								useScanners.Add(Activator.CreateInstance(type,parent) as ICardIdentifyEquipment);

							break;
						}
					}
				}
				catch(Exception exc)
				{
					// An exception anywhere in an assembly stops the scan of its remaining types;
					// types already added stay in both lists.
					MessageBox.Show("初始化设备驱动程序集'"+asb.FullName+"'出错！原因："+exc.Message);
				}
			}
		}


		/// <summary>
		/// 所有可供使用的识读设备
		/// </summary>
		public static List<Explanation> AllScannerInfos
		{
			get {return allScannerInfos;}
		}

		/// <summary>
		/// 当前使用的识读设备。
		/// </summary>
		/// <remarks>该集合中的元素都是ICardIdentifyEquipment类型。</remarks>
		public static List<ICardIdentifyEquipment> UseScanners
		{
			get {return useScanners;}
		}

		/// <summary>
		/// 显示设备设置对话框。
		/// </summary>
		/// <returns>返回true表示识读设备有了变化。</returns>
		public static bool ShowEquipSetDlg()
		{
			CardEquipSetDlg dlg=new CardEquipSetDlg ();
			dlg.ShowDialog();
			dlg.Dispose();
			// Returns the flag that the dialog set during its session.
			return dlg.IsUseEquipChanged;
		}


		/// <summary>
		/// Any failure to load the file becomes null.
		/// </summary>
		private static Assembly GetAssembly(string file)
		{
			try
			{
				return Assembly.LoadFrom(file);
			}
			catch
			{
				return null;
			}
		}

		//状态保存。
		internal static void RemoveUsing(ICardIdentifyEquipment equip)
		{
			KeyValueXml xml=new KeyValueXml ();
	
			// When the file does not exist, nothing is written and no reload happens.
			if(!File.Exists(usingEquipInfoFile))return;

			// The key is derived the same way as in Load, so it matches what IsUsing reads.
			Explanation info=Explanation.GetTypeExplanation(equip.GetType());
			if(info==null)
				info=new Explanation(equip.GetType().FullName,equip.GetType().FullName+"识别设备。",null,null);

			try
			{
				xml.LoadFromXmlFile(usingEquipInfoFile);
				// The entry is set to "false" rather than deleted.
				xml[info.Name]="false";
				xml.SaveToXmlFile(usingEquipInfoFile);
			}
			catch
			{
				// A failed read or write leaves the file and the loaded lists as they were.
				return;
			}
			//重新载入。
			if(parentForm!=null)
				Load(parentForm);
		}

		internal static void AddUsing(Explanation equipInfo)
		{
			KeyValueXml xml=new KeyValueXml ();
			try
			{
				// Unlike RemoveUsing, this creates the file when it is missing, holding just this
				// entry.
				if(File.Exists(usingEquipInfoFile))
					xml.LoadFromXmlFile(usingEquipInfoFile);
				xml[equipInfo.Name]="true";
				xml.SaveToXmlFile(usingEquipInfoFile);
			}
			catch
			{
				return;
			}
			//重新载入。
			if(parentForm!=null)
				Load(parentForm);
		}

		internal static bool IsUsing(string name)
		{
			KeyValueXml xml=new KeyValueXml ();
	
			if(!File.Exists(usingEquipInfoFile))return false;

			try
			{
				xml.LoadFromXmlFile(usingEquipInfoFile);
				// The comparison ignores case, so "True" also counts. Any exception, including one
				// from looking up the name, yields false.
				if(xml[name].ToLower() =="true")
					return true;
				return false;
			}
			catch
			{
				return false;
			}
		}
	}
}
