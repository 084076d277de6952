using UnityEngine;

// A seat of the online table: the participant sitting there, and the blinking of this device's own seat.
public class CarController : MonoBehaviour
{
	string mParticipantId = string.Empty;
	bool mBlinking = false;
	float mBlinkTime = 0f;

	public string ParticipantId
	{
		get
		{
			return mParticipantId;
		}
	}

	public void SetParticipantId(string id)
	{
		mParticipantId = id;
	}

	public void SetBlinking(bool blinking)
	{
		mBlinking = blinking;
		mBlinkTime = 0f;
	}

	public void Reset()
	{
		mParticipantId = string.Empty;
		mBlinking = false;
	}

	void Update()
	{
		if (mBlinking)
		{
			mBlinkTime += Time.deltaTime;
			if (mBlinkTime >= 0.5f)
			{
				mBlinkTime = 0f;
				GetComponent<SpriteRenderer>().enabled = !GetComponent<SpriteRenderer>().enabled;
			}
		}
	}
}
