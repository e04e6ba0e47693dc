/*
 * Logs in with the saved unique code, then fetches master data and compares its app version with
 * cDefine.AppVersion. Each step runs inside the previous step's callback. When the app version is
 * high enough, it records the login and goes to ClearCache if the server version differs from the
 * saved one, and to ResourceDownload otherwise. An app version that is too low, a failed login or
 * an unusable master-data reply each lead to the error window or the error scene.
 */
using Newtonsoft.Json;
using UnityEngine;
using FennefenChallenge2019.Systems;

public class seqLogin : cSequence
{


    // Use this for initialization
    void Start()
    {
        m_strSeqName = "Login";

        string login_type = "Mobile";

        login_type = "PC_TRIAL";

        //SocialSvのLoginを呼び出す
        SocialSv.Instance.Login(
            uniqueCode: SaveDataSystem.getUniqueCode(), 
            loginType: login_type,
            complete: () =>
            {
                // A failed login is shown as the maintenance error, not as a connection error.
                if (SocialSv.LoginData.isLogin)
                {
                    SocialSv.Instance.GetMasterData(
                        complete: () =>
                        {
                            // A master-data reply without Enable set goes to the generic error
                            // scene with the login master-data code.
                            if (SocialSv.MasterData.Enable == true)
                            {
                                //versionチェック
                                if (SocialSv.MasterData.AppVersion <= cDefine.AppVersion)
                                {
                                    NetworkLogSystem.Login();
                                    float ver = SocialSv.MasterData.ServerVersion;

                                    // An exact float comparison, so any difference, higher or
                                    // lower, sends the player to ClearCache.
                                    if (ver != SaveDataSystem.getVersion())
                                    {
                                        //cachデータをクリアしないと、
                                        //古いのをよんじゃう
                                        //versionで bundleデータ名を変えているので、

                                        SceneSystem.Instance.requestNextScene("ClearCache");
                                    }
                                    else
                                    {
                                        //versionと
                                        //bundle側のversionチェック
                                        Debug.Log("Login 2 ResourceDownload");

                                        SceneSystem.Instance.requestNextScene("ResourceDownload");
                                    }

                                }
                                else
                                {
                                    // The failed login is recorded before the version error window
                                    // is set up.
                                    NetworkLogSystem.LoginFail();

                                    // The error window reads its title and message from
                                    // SystemSetting; a false bYesNoWindow gives it a single OK
                                    // button.
                                    SystemSetting.Instance.bYesNoWindow = false;

                                    SystemSetting.Instance.strErrorTitle = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorVersion);
                                    SystemSetting.Instance.strErrorMessage = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorVersionMsg);

                                    SceneSystem.Instance.requestNextScene("ErrorWindow");

                                }

                            }
                            else
                            {
                                SceneSystem.Instance.errorScene(SceneSystem.ERROR_LOGIN_GET_MASTER_DATA);
                            }

                        }
                    );

                }
                else
                {
                    SystemSetting.Instance.bYesNoWindow = false;

                    SystemSetting.Instance.strErrorTitle = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorMaintenance);
                    SystemSetting.Instance.strErrorMessage = LocalizeSystem.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorMaintenanceMsg);

                    SceneSystem.Instance.requestNextScene("ErrorWindow");

                }

            }
        );

    }
    // Update is called once per frame
    void Update()
    {
    }
}
