using UnityEngine;

public class TGAnalyze  {

    /// <summary>
    /// 角色ID
    /// </summary>
    public static string roleID;
    /// <summary>
    /// 创建角色时间
    /// </summary>
    public static string roleCreateTime;
    /// <summary>
    /// 角色名字
    /// </summary>
    public static string roleName;

    /// <summary>
    /// The level and role fields are sent as fixed strings. The role values are whatever was last
    /// stored in the statics.
    /// </summary>
    public static void sendAnalyze(string scene) {
        ExternalInterface.TGAnalyze(scene,"1", "DefaultServer", roleID, roleName, "1", roleCreateTime, "");
    }
}
