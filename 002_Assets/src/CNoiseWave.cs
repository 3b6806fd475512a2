/*
 * Produces a shake value that fades out: Setup records the start time from Time.time, and each
 * GetValue call sums up to three sine terms for the elapsed time and scales the sum down in a
 * straight line to zero at the decay time.
 */
using UnityEngine;

public class CNoiseWave {

	float m_DecayTime;
	float[] m_Amplitude 	= new float[3];
	float[] m_Frequency 	= new float[3];
	float[] m_Phase			= new float[3];
	
	float m_WaveStartTime;

	public void Setup(
	float  in_DecayTime,
	float  in_Amplitude,
	float  in_Frequency,
	float  in_Phase
	)
	{
		m_Amplitude[0]		= in_Amplitude;
		m_DecayTime 		= in_DecayTime;
		m_Frequency[0]		= in_Frequency;
		m_Phase[0] 			= in_Phase;
		m_WaveStartTime 	= Time.time;
	}

	public float GetValue()
	{
		// 経過時間を求める
		float DeltaTime = Time.time - m_WaveStartTime;
		// From the decay time on, the result is 0; before it, with a decay of 2 s and 0.5 s
		// elapsed, the sum is scaled by (2 - 0.5) / 2 = 0.75.
		if( DeltaTime >= m_DecayTime ) {
			// 終わっている
			return 0.0f;
		}
		
		// 波を求める
		float ans;
		// 6.28318 approximates 2π, so frequency is in cycles per second and phase is in radians.
		ans = Mathf.Sin(6.28318f*DeltaTime*m_Frequency[0]+m_Phase[0])*m_Amplitude[0];
		if( m_Amplitude[1] > 0.0f ) {
			ans += Mathf.Sin(6.28318f*DeltaTime*m_Frequency[1]+m_Phase[1])*m_Amplitude[1];
		}
		if( m_Amplitude[2] > 0.0f ) {
			ans += Mathf.Sin(6.28318f*DeltaTime*m_Frequency[2]+m_Phase[2])*m_Amplitude[2];
		}
		
		// → (DecayTime - DeltaTime)/DecayTime
		// ↓
		// 0.0                      DeltaTime = DecayTime
		// 1.0(Mathf.sin の最大値)      DeltaTime = 0.0
		
		// 揺れの大きさを減衰させて返す
		return ans*(m_DecayTime-DeltaTime)/m_DecayTime;
	}
}
