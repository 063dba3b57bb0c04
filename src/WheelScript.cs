/*
 * Scrolls a renderer's texture offset upward to spin a wheel for spinTime seconds, then sets it to
 * the slot chosen by endPosition. Setting startSpinning starts a run on the next Update, which
 * swaps in moveMaterial; when the run ends, idleMaterial returns. With endPosition 2, the final
 * offset is 0.87 - 2*0.11111111 ≈ 0.648.
 */
using UnityEngine;
using System.Collections;

public class WheelScript : MonoBehaviour {
	public float spinTime = 5f;
	public int endPosition = 0;
	public bool startSpinning = true;
	public float spinSpeed = 0.2f;
	public float offSet = 0.11111111f;
	public AudioClip stopSpinning;

	public Material idleMaterial;
	public Material moveMaterial;

	/// <summary>
	/// Starts at zero and keeps its value between spins, so a new spin resumes from where the last
	/// scroll stopped.
	/// </summary>
	private Vector2 currentOffSet;
	private Vector2 offSetStart = new Vector2(0f,.87f);
	private Renderer rd;
	private float currentSpeed;

	public bool isSpinning;

	// Use this for initialization
	void Start () {
		currentSpeed = spinSpeed;
		rd = GetComponent<Renderer> ();
		rd.sharedMaterial.SetTextureOffset ("_MainTex", offSetStart);
	}
	
	// Update is called once per frame
	void Update () {
		if (startSpinning) {
			if(moveMaterial){
				rd.material = moveMaterial;
				rd.sharedMaterial.SetTextureOffset("_MainTex",currentOffSet);
			}
			startSpinning = false;
			isSpinning = true;
			StartCoroutine(spinning(spinTime,endPosition));
		}
		spinRun ();
	}

	void spinRun(){
		if (isSpinning) {
			// Wraps back to the start once the offset passes 1.87; at spinSpeed 0.2 one wrap takes
			// 5 seconds.
			if (currentOffSet.y < offSetStart.y + 1f)
				currentOffSet += new Vector2 (0, currentSpeed * Time.deltaTime);
			else
				currentOffSet = offSetStart;
			rd.sharedMaterial.SetTextureOffset ("_MainTex", currentOffSet);
		}
	}

	IEnumerator spinning(float spinningTime, int positionEnd)
	{
		yield return new WaitForSeconds(spinningTime);
		if (idleMaterial) {
			rd.material = idleMaterial;
		}
		rd.sharedMaterial.SetTextureOffset("_MainTex",offSetStart-new Vector2(0,positionEnd*offSet));
		// Clearing isSpinning stops spinRun, so the final slot offset holds.
		isSpinning = false;
	}
}
