using UnityEngine;
using System.Collections.Generic;//引入泛型

using UnityEngine.UI;

/// <summary>
/// 
/// 弹出单元
/// 
/// <sandyComponent title="SandyPopScene" icon="popup.png">
///     <sandyEvent name="onClickEvent" description="基本点击事件" />
/// </sandyComponent>
/// </summary>
public class SandyPopScene : SandyMonoBehaviour {

	/// <summary>
	/// Adds no behaviour of its own and serves as the base type for pop-up units.
	/// </summary>
	public SandyPopScene() {
	}
}
