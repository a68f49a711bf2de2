using UnityEngine;


public class MailController
{
    private static string[] addrs = new string[3] { "zf3.support@studio.example", "zf3.support2@studio.example", "zf3.support3@studio.example" };

    private static AndroidJavaClass _mailManager;

    private static AndroidJavaClass mailManager
    {
        get
        {
            if (_mailManager == null)
            {
                _mailManager = new AndroidJavaClass("com.deadset.zombiesniper.zombiekillinggame.util.MailUtil");
            }
            return _mailManager;
        }
    }

    /// <summary>
    /// The address index is kept in PlayerPrefs and starts at 0 on first use.
    /// </summary>
    public static void SendMail()
    {
        int index = 0;
        if (PlayerPrefs.HasKey("MailAddrIndex"))
        {
            index = PlayerPrefs.GetInt("MailAddrIndex");
        }
        else
        {
            index = 0;
            PlayerPrefs.SetInt("MailAddrIndex", index);
        }
        // A stored index outside 0 to 2 is clamped, so 7 picks the last address.
        index = Mathf.Clamp(index, 0, addrs.Length - 1);
        mailManager.CallStatic("sendMailToGM", AndroidUtil.acitivity, addrs[index], "ZF3D Feedback");
    }
}
