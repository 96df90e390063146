/*
 * Binds two prop entries by child path in Awake; each is a count text and an add button under its
 * own #Prop1 or #Prop2 container.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUITacticalBoxPropsItem : MonoBehaviour
{
    public MyText PropNum1;
    public Button AddPropBtn1;
    public MyText PropNum2;
    public Button AddPropBtn2;
    void Awake()
    {
        PropNum1 = this.transform.Find("#Prop1/PropNum1").GetComponent<MyText>();
        AddPropBtn1 = this.transform.Find("#Prop1/AddPropBtn1").GetComponent<Button>();
        PropNum2 = this.transform.Find("#Prop2/PropNum2").GetComponent<MyText>();
        AddPropBtn2 = this.transform.Find("#Prop2/AddPropBtn2").GetComponent<Button>();

    }

}
