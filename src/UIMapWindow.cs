/*
 * A level-select map window. Start sets each marker's visibility and completion visuals from day
 * data. Update lets the player drag the map texture, with the mouse in the editor or with one
 * finger on devices, and clamps its local position to a fixed box. Markers are matched to days by
 * list index, with index i standing for day i + 1, so m_list and m_listMapItem must be in the same
 * order. Clicking a marker parses its object name as the day, stores it in DayData, closes the
 * window and starts loading the play scene.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIMapWindow : MonoBehaviour
{

    private Vector2 m_touchPos;
    private Vector3 m_tmpPos;

    public List<GameObject> m_list = new List<GameObject>();
    public Transform m_parent;
    public List<MapItem> m_listMapItem = new List<MapItem>();

    /// <summary>
    /// Clamp box for the map texture's local position: x stays within -334 to 334 and y within -226
    /// to 188.
    /// </summary>
    private float mMaxWidth = 334;
    private float mMinWidth = -334;
    private float mMaxHeight = 188;
    private float mMinHeight = -226;
   
    /// <summary>
    /// Id of the finger currently dragging the map; -1 means no finger is tracked.
    /// </summary>
    private int m_FingerId = -1;

    // Use this for initialization
    void Start()
    {

        m_FingerId = -1;
        InitMapItem();
    }

    void Find()
    {
        m_list.Clear();
        for (int i = 0; i < m_parent.childCount; i++)
        {
            m_list.Add(m_parent.GetChild(i).gameObject);
        }
    }

    void FindScripts()
    {
        m_listMapItem.Clear();
        for (int i = 0; i < m_list.Count; i++)
        {
            // A child without a MapItem adds null, which keeps indexes aligned with m_list.
            m_listMapItem.Add(m_list[i].GetComponent<MapItem>());
        }
    }
    Vector3 mOldPos;
    Vector3 mDetalPos;
    Vector3 mCurrentPos;
    Vector3 mMousePos;
    public GameObject mTextureObj;


    // Update is called once per frame
    void Update()
    {
        if (Application.isEditor)
        {
            MouseMove();
        }
        else
        {
            TouchMove();
        }
    }

    void InitMapItem()
    {
        // The loop runs over m_listMapItem but also indexes m_list, so both lists need matching
        // lengths. For example, i = 0 handles day 1.
        for (int i = 0; i < m_listMapItem.Count; i++)
        {
            DB_DayInfo info = DayData.GetDayInfo(i + 1);
            // A day with no info hides its marker, and so does a day whose Lock is 1.
            if (info == null)
            {
                m_list[i].SetActive(false);
            }
            else
            {
                DB_DayGoods goods=UIPlayerData.GetDayGoodsByDay(i+1);
                if (info.Lock == 1)
                {
                    m_list[i].SetActive(false);
                }
                else
                {
                    m_list[i].SetActive(true);
                    m_listMapItem[i].m_Label.SetActive(false);


                    // Boss days show the boss marker with its first child hidden; that child
                    // appears only when the day has 0 stars.
                    if (goods.BossFlag == 1)
                    {
                        m_listMapItem[i].m_boss.SetActive(true);
                        m_listMapItem[i].m_boss.transform.GetChild(0).gameObject.SetActive(false);
                    }
                    else
                    { 
                        m_listMapItem[i].m_boss.SetActive(false);
                    }


                    // StarNum picks the visuals. With 0 stars, NoComplete shows, or the boss child
                    // on a boss day. With 1 to 3 stars, Complete shows with the sprites stars_1 to
                    // stars_3. Any other value changes nothing here.
                    switch (info.StarNum)
                    {
                        case 0:
                            m_listMapItem[i].m_star.SetActive(false);

                            if (goods.BossFlag == 1)
                            {
                                m_listMapItem[i].m_noComplete.SetActive(false);
                                m_listMapItem[i].m_boss.transform.GetChild(0).gameObject.SetActive(true);
                            }
                            else
                            {
                                m_listMapItem[i].m_noComplete.SetActive(true);
                            }
                            
                            m_listMapItem[i].m_Complete.SetActive(false);
                            break;
                        case 1:
                            m_listMapItem[i].m_star.SetActive(true);
                            m_listMapItem[i].m_noComplete.SetActive(false);
                            m_listMapItem[i].m_Complete.SetActive(true);
                            m_listMapItem[i].m_star.GetComponent<UISprite>().spriteName = "stars_1";
                            break;
                        case 2:
                            m_listMapItem[i].m_star.SetActive(true);
                            m_listMapItem[i].m_star.GetComponent<UISprite>().spriteName = "stars_2";
                            m_listMapItem[i].m_noComplete.SetActive(false);
                            m_listMapItem[i].m_Complete.SetActive(true);
                            break;
                        case 3:
                            m_listMapItem[i].m_star.SetActive(true);
                            m_listMapItem[i].m_star.GetComponent<UISprite>().spriteName = "stars_3";
                            m_listMapItem[i].m_noComplete.SetActive(false);
                            m_listMapItem[i].m_Complete.SetActive(true);
                            break;
                    }
                }
            }
        }

     
    }

    void MouseMove()
    {
        if (Input.GetMouseButtonDown(0))
        {
            mMousePos = Input.mousePosition;
            // The camera's z is used as the depth for ScreenToWorldPoint. Resetting mOldPos on
            // press keeps the first drag frame from jumping.
            mOldPos = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(mMousePos.x, mMousePos.y, UICamera.mainCamera.transform.position.z));
        }
        else if (Input.GetMouseButton(0))
        {
            mMousePos = Input.mousePosition;
            mCurrentPos = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(mMousePos.x, mMousePos.y, UICamera.mainCamera.transform.position.z));
            // Moves by the world-space change since the last frame, then clamps in local space: a
            // local x of 350 is set back to 334.
            mDetalPos = mCurrentPos - mOldPos;
            mTextureObj.transform.position += mDetalPos;
            mOldPos = mCurrentPos;

            m_tmpPos = mTextureObj.transform.localPosition;
            if (m_tmpPos.x > mMaxWidth)
            {
                m_tmpPos.x = mMaxWidth;
            }
            else if (m_tmpPos.x < mMinWidth)
            {
                m_tmpPos.x = mMinWidth;
            }

            if (m_tmpPos.y > mMaxHeight)
            {
                m_tmpPos.y = mMaxHeight;
            }
            else if (m_tmpPos.y < mMinHeight)
            {
                m_tmpPos.y = mMinHeight;
            }
            mTextureObj.transform.localPosition = m_tmpPos;
        }
    }

    void TouchMove()
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                // With no finger tracked, the first touch in the list is taken and only its
                // position is recorded, so movement starts on the next frame.
                if (m_FingerId == -1)
                {
                    m_FingerId = Input.touches[i].fingerId;
                    m_touchPos = Input.touches[i].position;
                    mOldPos = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(m_touchPos.x, m_touchPos.y,
                    UICamera.mainCamera.transform.position.z));
                    break;
                }
                else if (m_FingerId == Input.touches[i].fingerId)
                {
                    // Any other finger is ignored while one is tracked, because each branch breaks
                    // after handling a single touch.
                    if (Input.touches[i].phase == TouchPhase.Moved)
                    {
                        m_touchPos = Input.touches[i].position;
                        mCurrentPos = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(m_touchPos.x, m_touchPos.y,
                        UICamera.mainCamera.transform.position.z));
                        mDetalPos = mCurrentPos - mOldPos;
                        mTextureObj.transform.position += mDetalPos;
                        mOldPos = mCurrentPos;

                        m_tmpPos = mTextureObj.transform.localPosition;
                        if (m_tmpPos.x > mMaxWidth)
                        {
                            m_tmpPos.x = mMaxWidth;
                        }
                        else if (m_tmpPos.x < mMinWidth)
                        {
                            m_tmpPos.x = mMinWidth;
                        }

                        if (m_tmpPos.y > mMaxHeight)
                        {
                            m_tmpPos.y = mMaxHeight;
                        }
                        else if (m_tmpPos.y < mMinHeight)
                        {
                            m_tmpPos.y = mMinHeight;
                        }
                        mTextureObj.transform.localPosition = m_tmpPos;
                    }
                    else if (Input.touches[i].phase == TouchPhase.Ended)
                    {
                        // On release the id resets to -1, so the next touch can take over.
                        m_FingerId = -1;
                        m_touchPos = Input.touches[i].position;
                        mOldPos = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(m_touchPos.x, m_touchPos.y,
                        UICamera.mainCamera.transform.position.z));
                    }
                    else
                    {
                        // In other phases mOldPos is re-anchored to the last stored touch
                        // position.
                        mOldPos = UICamera.mainCamera.ScreenToWorldPoint(new Vector3(m_touchPos.x, m_touchPos.y,
                        UICamera.mainCamera.transform.position.z));
                    }
                    break;
                }
            }
        }
        else
        {
            // With no touches at all, tracking is cleared even if no Ended phase was seen.
            m_FingerId = -1;
        }
    }
    public void Show()
    {
        UIPlayer.Instance.Show();
    }

    //返回首页
    public void Return()
    {
        // Clears the current scene marker, shows the start menu and closes the map through UIMap.
        SenceManager.CurrentSence = SenceManager.NoSence;
        AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"), "Audio/UI_sound/button03");
        UIStartMenu.Instance.Show();
        UIMap.Instance.Close();
    }

    //关闭
    public void Close()
    {
        // Destroy takes effect at the end of the frame, so UIPlayer.Closed still runs after it.
        Destroy(gameObject);
        UIPlayer.Instance.Closed();
    }

    //点击某一个地点
    public void CheckPointClick(GameObject _obj)
    {
        AudioManager.Instance.PlayeSoundByPath(GameObject.Find("Sound"), "Audio/gun/m249-1");
        // The marker's name is its day number. It is stored before the window closes and the play
        // scene starts loading.
        int day = int.Parse(_obj.name);
        DayData.SetCurrentDay(day);
        Close();
        UILoading.Instance.LoadPlay();
    }

    public void ToBag()
    {
        // Opens the bag through the menu shop, then closes the map and the player panel.
        UIMenuShop.Instance.ToBag();
        Close();
    }
}
