/*
 * Moves a point toward a target like a damped spring: each Calculate call takes the current
 * position, the target position and the frame time, and returns the next position. The target
 * position from the previous call is kept for the damping term, and the first Calculate seeds it
 * if InitTarget was not called.
 */
using UnityEngine;

public class CSpring {

	/// バネ係数
	public float m_SpringConst;
	/// 減衰係数
	float m_DampConst;
	/// バネの長さ
	float m_SpringLen;
	
	/// 初期化済フラグ
	bool m_bInit;
	/// 前回のターゲット座標
	Vector3 m_vPrevTrgPos;
	
	/// 調整パラメータを指定して
	/// コンストラクタ
	public CSpring( float in_SpringConst, float in_DampConst, float in_SpringLen )
	{
	    m_SpringConst = in_SpringConst;
	    m_DampConst = in_DampConst;
	    m_SpringLen = in_SpringLen;
	
	    m_vPrevTrgPos = Vector3.zero;
	
	    m_bInit = false;
	}
	
	/// コンストラクタ
	public CSpring()
	{
	    // 初期化していない
	    m_SpringConst = 0.0f;
	    m_DampConst = 0.0f;
	    m_SpringLen = 0.0f;
	
	    m_vPrevTrgPos = Vector3.zero;
	
	    m_bInit = false;
	}
	
	/// ターゲットの座標で初期化する
	public void InitTarget( Vector3 in_rTrgPos )
	{
	    m_bInit = true;
	    m_vPrevTrgPos = in_rTrgPos;
	}
	
	/// 調整パラメータを指定する
	public void SetParameter( float in_SpringConst, float in_DampConst, float in_SpringLen )
	{
	    m_SpringConst = in_SpringConst;
	    m_DampConst = in_DampConst;
	    m_SpringLen = in_SpringLen;
	}
	
	/// 次の座標を計算する
	public Vector3 Calculate( Vector3 in_rCurrPos, Vector3 in_rTrgPos, float in_DeltaTime )
	{
		// 初期化されていなかったら
		// ターゲットの座標で初期化する
		if( !m_bInit )
		{
			m_bInit = true;
			m_vPrevTrgPos = in_rTrgPos;
		}
		// 移動差分
		Vector3 vDiff = in_rCurrPos - in_rTrgPos;
		// 移動差分の長さ
		float Len = vDiff.magnitude;
		// 移動差分がほぼゼロなら移動しないとみなして終了
		if( Len == 0.0f )
		{
			// Only an exact zero length stops here, and the stored previous target is not updated
			// on this path.
			return in_rCurrPos;
		}
		
		// ターゲットの移動ベクトル
		Vector3 vTrgMove = (m_vPrevTrgPos - in_rTrgPos) * in_DeltaTime;
		// スカラー値を計算
		// 左辺：「フック則」 F = kx			・・・バネが伸び縮みすることで発生する力
		// 右辺第２項：「ダッシュポッド則」 F = ηΔx	・・・バネが伸び縮みする速度に比例した抵抗力 : 現在の位置からターゲットの位置への移動量を減らそうとする
		float Scalar = m_SpringConst*(m_SpringLen-Len) + m_DampConst*(Vector3.Dot(vDiff, vTrgMove)/Len);
		// 移動差分を単位ベクトル化して正規化
		vDiff.Normalize();
		// その方向にスカラー値を適用して速度ベクトルを算出
		vDiff *= Scalar*in_DeltaTime;
		
		// 現在のターゲット座標を保存
		m_vPrevTrgPos = in_rTrgPos;
		
		// 次のフレームの位置を返す
		return in_rCurrPos + vDiff;
	}
}
