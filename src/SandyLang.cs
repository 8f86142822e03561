/*
 * Holds the user-facing text for loading, patching, download, repair and help dialogs in
 * Traditional Chinese, as static strings read by name. The fields are writable statics, not
 * constants, so code can replace any text at run time.
 */
using UnityEngine;

public class SandyLang {
	
	public static string s1 = "網絡不穩定，請重試";
	public static string s2 = "重試";
	public static string s3 = "退出";
	public static string s4 = "加載出錯，請重新打開";
	/// <summary>
	/// s5 ends with an open bracket, while s6 and s17 each begin with a size unit and the closing
	/// bracket. None of them is a full sentence on its own.
	/// </summary>
	public static string s5 = "有新資源包（";
	public static string s6 = "M），是否下載？";
	public static string s7 = "更新文件";
	public static string s8 = "補丁更新出現異常,請檢查妳的網絡";
	public static string s9 = "手機內存不足，請先清理下";
	public static string s10 = "遊戲出錯,請重新打開遊戲";
	public static string s11 = "有新的版本";
	public static string s12 = "下載";
	public static string s13 = "補丁配置請求出錯,請重試";
	public static string s14 = "檢驗補丁文件";
	public static string s15 = "補丁檢驗失敗,請重新打開遊戲";
	public static string s16 = "重新獲取";
	public static string s17 = "K），是否下載？";
	public static string s18 = "解壓文件";
	public static string s19 = "檢測補丁包有效性";
	public static string s20 = "系統提示";
	public static string s21 = "取消";

	
	/// <summary>
	/// The key numbers are not in sequence: s22 and s23 are followed by s89 to s92 and then by s24
	/// onward, so new keys need a check for clashes rather than the next number in order.
	/// </summary>
	public static string s22 = "客戶端修復";
	public static string s23 = "清理並退出";
	
	
	public static string s89 = "自動修復";
	public static string s90 = "服務器列表缺失，補丁缺失或其他顯示異常等原因導致無法登陸時，可嘗試點擊下方的“客戶端修復”按鈕進行修復，然後嘗試重新啟動遊戲~";
	public static string s91 = "提示";
	public static string s92 = "該操作會清除本地補丁並重新下載，請在良好的網絡環境下進行並重啟遊戲~";
	
	public static string s24 = "下載失敗：安裝包下載失敗了，可能是由於您的網絡狀況不佳，請檢查您的網絡設置後重啟遊戲嘗試！";
	public static string s25 = "獲取下載地址失敗：獲取補丁下載地址失敗，可能是由於您的網絡狀況不佳，請檢查您的網絡設置後重啟遊戲嘗試！";
	public static string s26 = "未獲得許可證下載失敗：更新資源錯誤，系統錯誤，可能權限不夠，請重啟手機後嘗試！";
	public static string s27 = "手機空間不足暫停下載：手機內存空間不足，無法完成下載，建議您清理出足夠內存空間後嘗試下載";
	public static string s28 = "下載取消：您取消了當前的下載，可重啟遊戲後繼續進行下載";
	public static string s29 = "如果遊戲出現錯誤，請上傳遊戲記錄，方便我們為妳解決";
	public static string s30 = "上傳";
	public static string s31 = "小主，檢測到手機空間可能不足，將會影響到遊戲體驗，請清理下";
	public static string s32 = "小主，正在努力修復中，大概需要5秒，妳也可以立即退出重啟";
	public static string s33 = "遇到以下狀況需異常修復\n1、補丁下載異常\n2、找不到自己的服務器了\n3、遊戲界面顯示異常\n修復後會清除本地補丁並重新下載\n請保持良好的網絡環境重啟遊戲";
	public static string s34 = "遇到以下情況則可能遇到了網絡問題\n1、遇到“壹直轉圈”的情況\n2、提示登錄失敗的情況\n這時，需要您檢測網絡，保證網絡運行正常";
	
	public static string s35 = "問題求助";
	public static string s36 = "一鍵修復";
	public static string s37 = "異常修復";
	public static string s38 = "網絡檢測";
	
	public static string s39 = "下載";
	public static string s40 = "加載 .. ";
	public static string s41 = "當前版本號：";
	
}
