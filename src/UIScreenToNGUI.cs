/*
 * Converts screen and world positions into a centred NGUI space of m_ScreenWidth by m_ScreenHeight
 * and clamps them to limits derived from that size. SetScreenAndLimit must run first, because
 * while width and height are 0 every converted position collapses to the origin.
 */
using UnityEngine;

public class UIScreenToNGUI
{
    public static float m_ScreenHeight = 0.0f;
    public static float m_ScreenWidth  = 0.0f;
    public static float m_maxY = 0f;
    public static float m_maxX = 0f;
    public static float m_minY = 0f;
    public static float m_minX = 0f;

    public static Vector3 ScreenPosToNguiPos(Vector3 pos)
    {
        //得到NGUI下的坐标
        pos.z = 0;
        // This moves the origin to the screen centre, then scales to the NGUI size. For example,
        // on a 1336-wide screen with width 668, x = 1336 becomes 668, then 668 / 1336 * 668 = 334.
        pos.x -= Screen.width / 2f;
        pos.y -= Screen.height / 2f;

        pos.x = pos.x / Screen.width * m_ScreenWidth;
        pos.y = pos.y / Screen.height * m_ScreenHeight;

        return pos;
    }
    
    public static Vector3 WorldPosToNguiPos(Vector3 pos)
    {
        //得到NGUI下的坐标
        pos = Camera.main.WorldToScreenPoint(pos);
        pos.z = 0;
        pos.x -= Screen.width / 2f;
        pos.y -= Screen.height / 2f;

        pos.x = pos.x / Screen.width * m_ScreenWidth;
        pos.y = pos.y / Screen.height * m_ScreenHeight;

        return pos;
    }
    
	
	public static void SetScreen(float _width, float _height)
	{
		m_ScreenHeight = _height;
		m_ScreenWidth = _width;
	}

    /// <summary>
    /// The limits are computed from the size already stored, so SetScreen must be called before
    /// this. SetScreenAndLimit keeps that order.
    /// </summary>
    public static void SetLimitRate(float _rateWidth, float _rateHeight)
    {
        // Each limit is half the size times its rate. With 668 by 376 and rates 1 and 0.75 as
        // MainLogic passes them, maxX is 334 and maxY is 376 / 2 * 0.75 = 141.
        m_maxY = m_ScreenHeight / 2 * _rateHeight;
        m_minY = -m_maxY;
        m_maxX = m_ScreenWidth / 2 * _rateWidth;
        m_minX = -m_maxX;
    }

    public static void SetScreenAndLimit(float _width, float _height, float _rateWidth, float _rateHeight)
    {
        SetScreen(_width, _height);
        SetLimitRate(_rateWidth, _rateHeight);
    }

    //得到屏幕坐标转化成,NGUI 屏幕坐标，上下限.
    public static Vector3 ToPosLimtMaxAndMin(Vector3 worldPosition)
    {
        worldPosition = WorldPosToNguiPos(worldPosition);
        worldPosition.z = 0;
        // This overload clamps only y, so x can go past the limits.
        worldPosition.y = worldPosition.y > m_maxY ? m_maxY : worldPosition.y;
        worldPosition.y = worldPosition.y < m_minY ? m_minY : worldPosition.y;
        return worldPosition;
    }

    public static Vector3 ToPosLimtMaxAndMin(Vector3 worldPosition, Vector3 _deltalNguiScreen)
    {
        // The offset is added in NGUI units before both axes are clamped.
        worldPosition = WorldPosToNguiPos(worldPosition) + _deltalNguiScreen;
        worldPosition.z = 0;
        worldPosition.y = worldPosition.y > m_maxY ? m_maxY : worldPosition.y;
        worldPosition.y = worldPosition.y < m_minY ? m_minY : worldPosition.y;
        worldPosition.x = worldPosition.x > m_maxX ? m_maxX : worldPosition.x;
        worldPosition.x = worldPosition.x < m_minX ? m_minX : worldPosition.x;
        return worldPosition;
    }

   
 

}
