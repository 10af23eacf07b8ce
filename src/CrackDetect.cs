using System.Linq;
using UnityEngine;

/// <summary>
/// Checks the foot against the hazards when it lands, and heals the hazards that both feet have
/// passed when it lifts.
/// </summary>
public class CrackDetect : MonoBehaviour
{
	public void FootDown(bool down)
	{
		GetComponent<Animator>().SetBool("footDown", down);

		GameObject[] hazards = GameObject.FindGameObjectsWithTag("Crack").Concat(GameObject.FindGameObjectsWithTag("Gap")).ToArray();
		if (down)
		{
			foreach (GameObject hazard in hazards)
			{
				if (HazardBounds(hazard).Contains(transform.position))
				{
					Messenger.Broadcast<GameObject>(hazard.CompareTag("Crack") ? "Walk events crack step" : "Walk events gap step", gameObject);
					return;
				}
			}
			Messenger.Broadcast<GameObject>("Walk events good step", gameObject);
			// The other foot is still behind these, so they are passed but not yet healed.
			foreach (GameObject hazard in hazards.Where(h => h.CompareTag("Crack") && IsBelowFoot(h)))
			{
				Messenger.Broadcast("Walk events crack passed");
			}
		}
		else
		{
			// The lifting foot is the rear one, so both feet have passed what lies below it.
			foreach (GameObject hazard in hazards.Where(IsBelowFoot))
			{
				Messenger.Broadcast(hazard.CompareTag("Crack") ? "Walk events crack healed" : "Walk events gap healed");
				hazard.SetActive(false);
			}
		}
	}

	bool IsBelowFoot(GameObject hazard)
	{
		return HazardBounds(hazard).max.y < transform.position.y;
	}

	Bounds HazardBounds(GameObject hazard)
	{
		return hazard.GetComponentInChildren<Renderer>().bounds;
	}
}
