/*
 * Edits the signed-in player's name, sex and city. UpdateAccountInfo fills the fields from
 * GameData. A finished name edit sends a rename request only when the text is non-empty, not
 * cancelled and changed. Sex and city are sent together whenever the panel closes. The Revise
 * button focuses the name field and shows an overlay image, which the end of editing hides again
 * while restoring the container's saved position.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 账户信息面板
/// </summary>
public class PanelAccountInfo : AbsPanel
{
    private InputField m_TextAccountName;
    private Button m_close;//关闭按钮
    private Button m_BtnRevise;
    private GameObject m_container;
    private Vector3 m_vector3;
    private GameObject m_image;
    private Toggle m_toggleMan;
    private Toggle m_toggleWoman;
    private bool m_isMan;
    private Dropdown m_dropdownCity;
    void Awake()
    {
        m_container = transform.Find("Container").gameObject;
        m_vector3 = m_container.transform.localPosition;
        m_image = transform.Find("Image").gameObject;
        m_image.SetActive(false);
        m_TextAccountName = transform.Find("Container/AccountInputField").GetComponent<InputField>();
        m_TextAccountName.onEndEdit.AddListener(OnEndEditHandler);
        m_close = transform.Find("Container/ButtonClose").GetComponent<Button>();
        m_close.onClick.AddListener(onCloseHandler);
        m_BtnRevise = transform.Find("Container/BtnRevise").GetComponent<Button>();
        m_BtnRevise.onClick.AddListener(OnClickRevise);
        m_toggleMan = transform.Find("Container/ToggleGroup/ToggleMan").GetComponent<Toggle>();
        m_toggleWoman = transform.Find("Container/ToggleGroup/ToggleWoman").GetComponent<Toggle>();
        m_dropdownCity = transform.Find("Container/DropdownCity").GetComponent<Dropdown>();
        // The dropdown uses CityData's shared list as its options, so a dropdown index is also an
        // index into that list; close and UpdateAccountInfo both rely on this.
        m_dropdownCity.options = CityData.getCityDataList();
        init();
    }

    void OnEndEditHandler(string value)
    {

        //如果输入内容为空，弹出提示
        if (m_TextAccountName.text != string.Empty)
        {
            //如果输入内容和原来的内容不一样
            if (m_TextAccountName.wasCanceled == false && m_TextAccountName.text != GameData.PLAYER_NAME)
            {

               UINetControl.requestChangeNameInfo(value);
            }
        }
        else {
            PromptControl.instance.Show("用户名不能为空");
        }
        
        m_image.SetActive(false);
        // Restores the position saved in Awake, undoing any shift made by UpdateUIHeight.
        m_container.transform.localPosition = m_vector3;
    }

    void onCloseHandler()
    {
        AudioManager.instance.playSound("click.mp3");
        close();
    }

    public override void close(int animateType=1)
    {
        base.close(animateType);
        // Sex is sent as "0" when the man toggle is on and "1" otherwise, matching how
        // UpdateAccountInfo reads GameData.userSex. The city id is taken from the list entry at
        // the dropdown's current index.
        UINetControl.requestChangeSexCity(m_toggleMan.isOn == true ? "0" : "1", (CityData.getCityDataList()[m_dropdownCity.value] as CityData).id);

    }

    public void UpdateUIHeight (string value)
    {
        if (TouchScreenKeyboard.isSupported)
        {
            // Sets the container's y to the name field's local y plus the value parsed as a float;
            // a non-numeric value makes float.Parse throw.
            m_container.transform.localPosition = new Vector3(m_container.transform.localPosition.x, m_TextAccountName.transform.localPosition.y + float.Parse(value) , m_container.transform.localPosition.z);

        }

    }

    void OnClickRevise()
    {
        AudioManager.instance.playSound("click.mp3");
        m_TextAccountName.ActivateInputField();
        m_image.SetActive(true);
    }
    /// <summary>
    /// 更新帐户信息
    /// </summary>
    public void UpdateAccountInfo()
    {
        m_TextAccountName.text = GameData.PLAYER_NAME;
        if (GameData.userSex == "0")
        {
            m_toggleMan.isOn = true;
        }
        else {
            m_toggleWoman.isOn = true;
        }
        Dropdown.OptionData optionData = CityData.getCityDataHash()[GameData.userCity] as Dropdown.OptionData;
        // Converts the stored city id into a list index. An id missing from the hashtable gives
        // null, and IndexOf then returns -1.
        m_dropdownCity.value = CityData.getCityDataList().IndexOf(optionData);

    }

    public void UpdateName() {
        m_TextAccountName.text = GameData.PLAYER_NAME;
    }
}
