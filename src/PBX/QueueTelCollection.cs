/*
 * Holds queued incoming calls in order in an untyped list and raises Changed after each add,
 * removal, clear or reload. Lookup and removal by caller number act on the first match. ToString
 * and SetFromString turn the list into a comma-separated string and back.
 */
using System;
using System.Collections;

namespace TELRAVIK.Hardware.PBX
{
	/// <summary>
	/// QueueTelCollection 的摘要说明。
	/// </summary>
	public class QueueTelCollection
	{
		private ArrayList queueTelList;

		/// <summary>
		/// 构造函数
		/// </summary>
		public QueueTelCollection()
		{
			queueTelList=new ArrayList();
		}

		/// <summary>
		/// 触发改变
		/// </summary>
		public event EventHandler Changed;

		private void OnChanged()
		{
			if(Changed!=null)
				Changed(this,new EventArgs());
		}

		//添加队列来电
		/// <summary>
		/// 添加
		/// </summary>
		public void Add(QueueTel queueTel)
		{
			queueTelList.Add(queueTel);
			OnChanged();
		}

		/// <summary>
		/// 添加
		/// </summary>
		public QueueTel add(CallInTypes callInType,string callFromTel,string callToTel,string fromLineId,DateTime callInTime)
		{
			QueueTel queueTel=new QueueTel(callInType,callFromTel,callToTel,fromLineId,callInTime);
			queueTelList.Add(queueTel);
			OnChanged();
			return queueTel;
		}

		/// <summary>
		/// 本集合包含的队列来电对象的个数。
		/// </summary>
		public int Count
		{
			get {return queueTelList.Count;}
		}

		/// <summary>
		/// 移除。
		/// </summary>
		public void RemoveAt(int index)
		{
			queueTelList.RemoveAt(index);
			OnChanged();
		}

		/// <summary>
		/// 移除
		/// </summary>
		public void Remove(string callFromTel)
		{
			QueueTel qt;
			for(int i=0;i<queueTelList.Count ;i++)
			{
				qt=queueTelList[i] as QueueTel;
				// Only the first call from this number is removed; if none matches, Changed is not
				// raised.
				if(qt.CallFromTel ==callFromTel)
				{
					queueTelList.RemoveAt(i);
					OnChanged();
					return ;
				}
			}
		}

		/// <summary>
		/// 移除
		/// </summary>
		public void Remove(QueueTel queueTel)
		{
			// Removal goes by caller number, so it removes the first queued entry with that
			// number, which may be a different object.
			Remove(queueTel.CallFromTel);
		}

		/// <summary>
		/// 清空
		/// </summary>
		public void Clear()
		{
			queueTelList.Clear ();
			OnChanged();
		}

		public QueueTel this[int index]
		{
			get {return queueTelList[index] as QueueTel;}
		}

		/// <summary>
		/// 根据主叫电话获得队列来电对象。
		/// </summary>
		public QueueTel this[string callFromTel]
		{
			get
			{
				QueueTel qt;
				for(int i=0;i<queueTelList.Count ;i++)
				{
					qt=queueTelList[i] as QueueTel;
					// Returns the first match, or null when no entry has this number.
					if(qt.CallFromTel ==callFromTel)
					{
						return qt;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// 重载ToString
		/// </summary>
		/// <returns>返回字符串</returns>
		public override string ToString()
		{
			QueueTel qt;
			string str="";

			for(int i=0;i<queueTelList.Count;i++)
			{
				qt=this[i];
				// With entries rendered as "a" and "b", the result is "a,b"; an empty collection
				// gives "".
				if(i==0)
					str= qt.ToString();
				else
					str+=","+qt.ToString();
			}

			return str;
		}

		/// <summary>
		/// 设置
		/// </summary>
		public void SetFromString(string data)
		{
			string[] ss=data.Split(',');

			// The list is emptied before the length check, so bad input leaves the collection
			// empty and still raises Changed. An empty string splits into one field and ends the
			// same way.
			queueTelList.Clear();
			//一个队列来电用五项属性表示。
			if(ss.GetLength (0)%5 !=0)
			{
				OnChanged();
				return;
			}
			QueueTel qt;
			for(int i=0;i<ss.GetLength (0);i++)
			{
				// Each item takes five fields: call type as an integer, caller, callee, line id
				// and time. Ten fields give two items, read from indexes 0 and 5. A parse failure
				// throws after earlier items were added, without raising Changed.
				qt=new QueueTel ((CallInTypes) int.Parse(ss[i]) ,   ss[i+1] ,ss[i+2] ,ss[i+3] ,DateTime.Parse(ss[i+4]));
				i+=4;	//跳过其余四项属性
				queueTelList.Add(qt);
			}

			OnChanged();
		}
	}
}
