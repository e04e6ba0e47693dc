/*
 * Drives the player-name entry screen. On start it asks the server whether the stored unique code
 * is available, and the reply decides between registering a new user and only renaming an existing
 * one. Saving is held off until that reply arrives. It then runs as a chain of server callbacks:
 * each starts the next only on success and sends any failure to its own error scene. backExec is
 * the shared exit, which applies the chosen language and moves on to the tutorial, title or debug
 * scene.
 */
using UnityEngine;
using System.Security.Cryptography;

public class seqNameEntry : cSequence {

	private HttpsServerConnect m_Https;

    private OptionBridge _optionBridge;

    private string m_strName;
    /// <summary>
    /// Set back to true at the start of BtnSave and again in backExec, so a second press is ignored
    /// while a request is running or after the screen has been left.
    /// </summary>
    private bool _lockSave = true;	// 登録の確認が返るまでは保存しない
    /// <summary>
    /// Stays true unless the first availability check answers 0. BtnSave reads it to choose full
    /// registration over a plain rename.
    /// </summary>
    private bool _firstPlay = true;

    public seqNameEntry()
	{
	}

	// 名前をセットする
	public void setName(string name)
	{
		m_strName = name;
	}

	// Use this for initialization
	void Start () {
		m_strSeqName = "NameEntry";

        m_Https = new HttpsServerConnect();

        _optionBridge = OptionBridge.Instantiate();

        // The back button stays hidden until the server confirms this is an existing user.
        _optionBridge.setBackButton(BtnBack);
        _optionBridge.setSaveButton(BtnSave);

        _optionBridge.SetHelpBar(SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.EnterPlayerName));

        _optionBridge.hideBackButton();

        // The bridge takes a language index from 0 to 3 in the order Japanese, English, Korean,
        // Chinese, and backExec maps the index back with the same table. Any language not listed
        // falls to 0.
        switch (SingletonMonoBehaviour<LocalizeSystem>.Instance.GetLanguage)
        {
            case LocalizeSystem.Language.Japanese:
            default:
                _optionBridge.setLangValue(0);
                break;
            case LocalizeSystem.Language.English:
                _optionBridge.setLangValue(1);
                break;
            case LocalizeSystem.Language.Korean:
                _optionBridge.setLangValue(2);
                break;
            case LocalizeSystem.Language.Chinese:
                _optionBridge.setLangValue(3);
                break;
        }

        // A reply of 1 means the code is free, so the player is treated as new. A reply of 0 means
        // it is in use, so this is a rename and going back is allowed. A reply below 0 leaves for
        // an error scene. Saving is unlocked on any reply.
        SingletonMonoBehaviour<SocialSv>.Instance.IsAvailableUniqueCode(SaveDataSystem.getUniqueCode(), delegate ()
        {
            _lockSave = false;
            if(SocialSv.isAvailableUniqueCode == 1)
            {
                _firstPlay = true;
            }
            if(SocialSv.isAvailableUniqueCode == 0)
            {
                _firstPlay = false;
                _optionBridge.showBackButton();
            }
            if (SocialSv.isAvailableUniqueCode < 0)
            {
                SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_NAME_ENTRY_IS_AVAILABLE_UNIQUE_CODE);
            }
        });

        // 初回起動時保存ボタンを無効に
        if (SaveDataSystem.isFirstPlay())
        {
            _optionBridge.SetEnableSave(false);
        }
        else
        {
            _optionBridge.SetEnableSave(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Checked every frame, so the save button is enabled exactly while the input field holds
        // at least one character.
        string str = _optionBridge.getName();

        if(str.Length > 0)
        {
            _optionBridge.SetEnableSave(true);
        }
        else
        {
            _optionBridge.SetEnableSave(false);
        }
    }

    public void backExec()
    {
        LocalizeSystem.Language setLanguage = LocalizeSystem.Language.Japanese;

        switch (_optionBridge.getLangValue())
        {
            case 0:
            default:
                setLanguage = LocalizeSystem.Language.Japanese;
                break;
            case 1:
                setLanguage = LocalizeSystem.Language.English;
                break;
            case 2:
                setLanguage = LocalizeSystem.Language.Korean;
                break;
            case 3:
                setLanguage = LocalizeSystem.Language.Chinese;
                break;
        }

        // The language is applied to the running LocalizeSystem and also written to save data
        // through saveLang.
        SingletonMonoBehaviour<LocalizeSystem>.Instance.initializeLanguage(setLanguage);
        SaveDataSystem.Language = setLanguage;
        SaveDataSystem.saveLang();

        // A first play always goes to Instruction. Otherwise the debug flag picks DevelopTest over
        // Title.
        if (SingletonMonoBehaviour<SystemSetting>.Instance.bDebug)
        {
            if (SaveDataSystem.isFirstPlay())
            {
                SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("Instruction");
            }
            else
            {
                SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("DevelopTest");
            }
        }
        else
        {
            if (SaveDataSystem.isFirstPlay())
            {
                SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("Instruction");
            }
            else
            {
                SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("Title");
            }
        }

        // Relocks saving so no save can start once the scene change has been requested.
        _lockSave = true;
    }

    public void BtnBack()
    {
        backExec();

        SingletonMonoBehaviour<SoundManager>.Instance.createDecide();
    }

    static string KEY = "REPLACE_WITH_DECRYPTION_KEY";

    /// <summary>
    /// Base64-decodes the text and decrypts it as AES with a 128-bit key and block, CBC mode and
    /// PKCS7 padding. The key string's UTF-8 bytes are copied into a 16-byte array: cut after 16
    /// bytes, or left zero-filled after them when shorter. That same array is used as both key and
    /// IV. Bad Base64 or bad padding makes Convert or TransformFinalBlock throw.
    /// </summary>
    private string Decrypt(string textToDecrypt, string key)
    {
        using var rijndaelManaged = new RijndaelManaged
        {
            Mode = CipherMode.CBC,
            Padding = PaddingMode.PKCS7,
            KeySize = 128,
            BlockSize = 128
        };

        var encryptedData = System.Convert.FromBase64String(textToDecrypt);
        var pwdBytes = System.Text.Encoding.UTF8.GetBytes(key);
        var keyBytes = new byte[16];
        var len = pwdBytes.Length;
        if (len > keyBytes.Length)
        {
            len = keyBytes.Length;
        }
        System.Array.Copy(pwdBytes, keyBytes, len);
        rijndaelManaged.Key = keyBytes;
        rijndaelManaged.IV = keyBytes;
        using var decryptor = rijndaelManaged.CreateDecryptor();
        var result = decryptor.TransformFinalBlock(encryptedData, 0, encryptedData.Length);

        return System.Text.Encoding.UTF8.GetString(result);
    }

    public void BtnSave()
    {
        // Ignores presses before the availability reply and while an earlier save is running. The
        // lock is taken at once, before any sound or request.
        if (_lockSave)
        {
            return;
        }

        _lockSave = true;

        SingletonMonoBehaviour<SoundManager>.Instance.createDecide();

        m_strName = _optionBridge.getName();
        
        // Names are cut to 7 characters, so "ABCDEFGHIJ" is sent as "ABCDEFG".
        if (m_strName.Length > 7)
        {
            m_strName = m_strName.Substring(0, 7);
        }

        // ユーザー登録
        if (_firstPlay)
        {
            // New user: the server returns either an encrypted string or the literal "error". The
            // decrypted text is split on ';' and its first field becomes the stored unique code.
            SingletonMonoBehaviour<SocialSv>.Instance.CreateUniqueCode(m_strName, delegate ()
            {
                if (SocialSv.encryptUniqueCode == "error")
                {
                    SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_NAME_ENTRY_CREATE_UNIQUE_CODE);
                }
                else
                {
                    string code = SocialSv.encryptUniqueCode;
                    code = Decrypt(code, KEY);
                    string[] arr = code.Split(';');

                    SaveDataSystem.setUniqueCode(arr[0]);

                    // The new code is checked again, and here 0 means it is registered and usable.
                    // The chain then logs in, sets the battle safe code to "NULL", sends the name,
                    // and only after that calls backExec.
                    SingletonMonoBehaviour<SocialSv>.Instance.IsAvailableUniqueCode(SaveDataSystem.getUniqueCode(), delegate ()
                    {
                        if (SocialSv.isAvailableUniqueCode == 0)
                        {
                            string parameObject = "Mobile";
                            parameObject = "PC_TRIAL";
                            SingletonMonoBehaviour<SocialSv>.Instance.Login(SaveDataSystem.getUniqueCode(), parameObject, delegate ()
                            {
                                if (SocialSv.LoginData.isLogin)
                                {
                                    SingletonMonoBehaviour<SocialSv>.Instance.SetBattleSafeCode(SaveDataSystem.getUniqueCode(), "NULL", delegate ()
                                    {
                                        if (SocialSv.setBattleSafeCode)
                                        {
                                            SingletonMonoBehaviour<SocialSv>.Instance.SetUserName(SaveDataSystem.getUniqueCode(), m_strName, delegate ()
                                            {
                                                if (SocialSv.setUserName)
                                                {
                                                    backExec();
                                                }
                                                else
                                                {
                                                    SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_NAME_ENTRY_SET_USER_NAME);
                                                }
                                            });
                                        }
                                        else
                                        {
                                            SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_NAME_ENTRY_SET_BATTLE_SAFE_CODE);
                                        }
                                    });
                                }
                                else
                                {
                                    SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_NAME_ENTRY_IS_LOGIN);
                                }
                            });
                        }

                        // A reply of 1 means the new code is still not registered. The title and
                        // message are placed in SystemSetting before the ErrorWindow scene is
                        // requested.
                        if (SocialSv.isAvailableUniqueCode == 1)
                        {
                            SingletonMonoBehaviour<SystemSetting>.Instance.bYesNoWindow = false;
                            SingletonMonoBehaviour<SystemSetting>.Instance.strErrorTitle = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorRegister);
                            SingletonMonoBehaviour<SystemSetting>.Instance.strErrorMessage = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorRegisterMsg);
                            SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("ErrorWindow");
                        }

                        if (SocialSv.isAvailableUniqueCode < 0)
                        {
                            SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_NAME_ENTRY_IS_AVAILABLE_UNIQUE_CODE_2);
                        }
                    });
                }
            });
        }
        else
        {
            // Existing user: only the name is updated, then backExec leaves the screen.
            SingletonMonoBehaviour<SocialSv>.Instance.SetUserName(SaveDataSystem.getUniqueCode(), m_strName, delegate ()
            {
                if (SocialSv.setUserName)
                {
                    backExec();
                }
                else
                {
                    SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_NAME_ENTRY_SET_USER_NAME_2);
                }
            });
        }
    }
}
