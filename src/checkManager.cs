/*
 * Panel that lists the .txt configs in Assets/Resources/checkGroupConfig in a dropdown each time
 * it is enabled. It either loads the chosen config into check through LoadFlower, or writes a new
 * config named from the input field.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
public class checkManager : MonoBehaviour
{
	public Dropdown checkConfigList;
	private int reNum = -1;
	private int count;
	/// <summary>
	//读取存起来的Config文件
	/// </summary>
	public Button btnLoadToSence;
	public Button btnLoadToTxt;
	public Text txtTip;
	public InputField input;
	public check ck;
	 
	void Start ()
	{
		btnLoadToSence.onClick.AddListener(btn_Oclick_BuildSence);
		btnLoadToTxt.onClick.AddListener(btn_Oclick_BuildConfig);
		}
	void OnEnable ()
	{
		count = 0;
		// Options are cleared and refilled on every enable, so newly added files appear in the
		// list.
		checkConfigList.options.Clear ();
		string configPath = Application.dataPath + "/Resources/checkGroupConfig/";
		DirectoryInfo direction = new DirectoryInfo (configPath);
		FileInfo[] files = direction.GetFiles ("*.txt");
		for (int i = 0; i < files.Length; i++) {
			count++;
			Dropdown.OptionData option = new Dropdown.OptionData ();
			option.text = files [i].Name;
			checkConfigList.options.Add (option);
			}
	if(count == 0){
		txtTip.text = "暂时没有新文件，鼠标中键切换状态";
		}else{
		txtTip.text = string.Empty;
		}
	}
	
	void Update ()
	{
		// Releasing the middle mouse button hides the panel.
		if (Input.GetMouseButtonUp (2)) {
			this.gameObject.SetActive(false);
			}
	}

	//加载都场景。
	void btn_Oclick_BuildSence(){
		// reNum starts at -1, so the first choice always loads. The same index is refused again
		// only when more than one file exists.
		if(reNum == checkConfigList.value  && count > 1){
		txtTip.text = "不可重复选择,非要选的话，麻烦大侠重新启动。";
		return;
		}
		reNum = checkConfigList.value;
	string configName =	checkConfigList.options[checkConfigList.value].text;
		ck.LoadFlower(configName);
		this.gameObject.SetActive(false);
		}
//写入txt
		void btn_Oclick_BuildConfig(){
		if(input.text == string.Empty){
		txtTip.text = "麻烦大侠，创建一个文件名称。";
		return;
		}
		ck.WriteFlowerTxt(input.text);
		}
		

}
