/*
 * Pages an ArrayList through a label and previous/next buttons found as children named page,
 * btnPre and btnNext. Setting data computes the page count and jumps to a page. Every real page
 * change updates the label, optionally updates the button states, and dispatches onChangeEvent
 * carrying that page's slice of the data.
 */
using UnityEngine;
using System.Collections;

public class SandyPageBar : SandyComponent
{
	private SandyText page;
	private SandyButton btnPre;
	private SandyButton btnNext;
	private int maxPage;
	private int _currPage;
	private ArrayList datas;
	public int size;
	public bool isHuiDu = false;

	protected override void myAwake ()
	{
		if (_myAwake == true)
			return;
		
		base.myAwake ();

		if (transform.Find ("page") != null &&
			transform.Find ("btnPre") != null &&
			transform.Find ("btnNext") != null) {
			page = transform.Find ("page").GetComponent<SandyText> ();
			btnPre = transform.Find ("btnPre").GetComponent<SandyButton> ();
			btnNext = transform.Find ("btnNext").GetComponent<SandyButton> ();

			btnPre.addEventListener (SandyEventEnum.onClickEvent, onPreClick);
			btnNext.addEventListener (SandyEventEnum.onClickEvent, onNextClick);
		} else {
			SandyDebug.Log ("SandyPageBar 没有获取到固定的子组件"); 
		}

		if (size == 0) {
			SandyDebug.Log ("SandyPageBar 没有设置每页显示几条数据"); 
		}

	}

	public int currPage
	{
		get{return _currPage;}
		set{
			// Assigning the current page does nothing.
			if(value != _currPage)
			{
				changePage(value);
			}
			
		}
	}

	public void setData(ArrayList d)
	{
		// Reset to 0 so the following changePage(1) always counts as a change and fires.
		_currPage = 0;
		datas = d;

		// size must be non-zero here. The count rounds up: for example, 23 items with size 10 give
		// 33/10 = 3 pages, and 20 items give 2.
		maxPage = (datas.Count%size == 0)? datas.Count/size:(datas.Count+size)/size;
		changePage(1);
	}

	public void setDataProviderLua(LuaInterface.LuaTable tab)
	{
		System.Collections.ICollection it = tab.Values;
		datas = new ArrayList (it);
		
		_currPage = 0;
		maxPage = (datas.Count%size == 0)? datas.Count/size:(datas.Count+size)/size;
		changePage(1);

		// The Lua table is disposed once its values are copied.
		tab.Dispose ();
		tab = null;
	}

	public void setDataProviderLua1(LuaInterface.LuaTable tab, int page)
	{
		System.Collections.ICollection it = tab.Values;
		datas = new ArrayList (it);
		
		_currPage = 0;
		maxPage = (datas.Count%size == 0)? datas.Count/size:(datas.Count+size)/size;
		changePage(page);
		
		tab.Dispose ();
		tab = null;
	}
	
	private void onPreClick(SandyEvent evt)
	{
		changePage (currPage - 1);
	}

	private void onNextClick(SandyEvent evt)
	{
		changePage (currPage + 1);
	}

	public void changePage(int pg)
	{
		myAwake();

		pg = checkPage (pg);
		
		// checkPage returns 0 when there are no pages, so empty data fires nothing.
		if(pg>0 && _currPage!=pg )
		{
			_currPage=pg;
			page.text = currPage.ToString() + "/" + maxPage.ToString();
			changeStatus();
			SandyEvent evt = new SandyEvent(SandyEventEnum.onChangeEvent, getDataByPage(currPage));
			dispatchEvent(evt);
			SandyDebug.Log("页数:"+currPage.ToString());
		}
	}

	private void changeStatus()
	{
		// Buttons are only touched when isHuiDu is set: both are disabled, then each is enabled if
		// a page exists in its direction.
		if(isHuiDu)
		{
			btnPre.setEnabled(false);
			btnNext.setEnabled(false);

			if(currPage < maxPage)
			{
				btnNext.setEnabled(true);
			}
			if(currPage > 1)
			{
				btnPre.setEnabled(true);
			}
		}
		
	}

	/// <summary>
	/// 根据当前页数获取显示在列表中的数据
	/// </summary>
	/// <returns>数据</returns>
	/// <param name="pg">当前页</param>
	public ArrayList getDataByPage(int pg)
	{
		pg = checkPage (pg);
		
		if(pg > 0 && datas!=null)
		{
			int i = (pg-1)*size;
			// The last page takes the remainder; for example, page 3 of 23 items gives indices 20
			// to 22.
			if(pg == maxPage)
			{
				return datas.GetRange(i,datas.Count-i);
			}
			else
			{
				return datas.GetRange(i,size);
			}
		}
		return null;
	}

	/// <summary>
	/// 检查页数的合法性，并更正
	/// </summary>
	/// <returns>正确的页数.</returns>
	/// <param name="pg">检查的页数.</param>
	private int checkPage(int pg)
	{
		// Clamps to 1..maxPage; with maxPage 0 the result is 0.
		pg = System.Math.Max(pg, 1);
		pg = System.Math.Min(pg, maxPage);
		return pg;
	}
	
	public int getMaxPage()
	{
		return maxPage;
	}
}
