/// <summary>
/// 自动生成的类，禁止直接编辑
/// </summary>
/// <summary>
/// <list type="table">
/// <item>
/// <term><see cref="uiNames.uiUIDressedGearsItem"/></term>
/// <description>显示该文件</description>
/// </item>
/// </list>
/// </summary>
/// <summary>
/// 由AutoGenUiCodeProcessor自动生成，请勿手动修改此代码。
/// </summary>
//@@@auto generated code at 08/11/2024 15:15:12
public class uiUIDressedGearsItem : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Binds no children, so its logic has nothing to look up here.
	/// </summary>
	private void Awake()
	{
	}
}
