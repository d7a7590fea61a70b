/*
 * Tracks a trailer's grain load by stretching the grains object's vertical local scale between
 * initialLevel and finalLevel, and converts that height to a quantity using the trailer machine's
 * Capacity. Silo triggers call FillGrains and EnableMeshRenderer to load. Selling-place triggers
 * call OpenTrailer, EmptyGrains, DisableMeshRenderer and CloseTrailer to unload. isFull and
 * isEmpty change only when a fill or empty call finds the scale already past a limit, so each flag
 * is set one call after the limit is crossed.
 */
using UnityEngine;

public class GrainsManager : MonoBehaviour
{
	public GameObject grains;
	public GameObject[] trailerBack;
	public ParticleSystem particle;
	[HideInInspector]
	public bool isEmpty=true;
	public float initialLevel=0.01f;
	public float finalLevel=0.25f;
	[HideInInspector]
	public bool isFull;
	public PublicENUMS.CropsType carringCrop;
	public float carringAmount;
	public MachineBO trailer;

	void Start ()
	{
		// Capacity from this machine scales every height-to-quantity conversion below, so those
		// methods need Start to have run first.
		trailer = SingeltonBase<DataManager>.Instance.GetMachineByType (PublicENUMS.MachineType.TRAILER);
	}
	// Update is called once per frame
	void Update ()
	{
	}

	public void EnableMeshRenderer ()
	{
		if (grains.renderer.enabled) {
			return;
		}
		grains.renderer.enabled = true;
	}

	public void DisableMeshRenderer ()
	{
		if (!grains.renderer.enabled) {
			return;
		}
		grains.renderer.enabled = false;
		particle.enableEmission = false;

		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.STOPGRAINSSOUND);
	
	}

	public void FillGrains (float amount)
	{

		if (grains.transform.localScale.y >= finalLevel) {

			isFull = true;
			return;
		}
		isEmpty = false;
		grains.transform.localScale = new Vector3 (grains.transform.localScale.x, grains.transform.localScale.y + amount, grains.transform.localScale.z);

	}

	public void EmptyGrains (float amount)
	{
		if (grains.transform.localScale.y <= initialLevel) {

			isEmpty = true;
			return;

		}
		isFull = false;
		grains.transform.localScale = new Vector3 (grains.transform.localScale.x, grains.transform.localScale.y - amount, grains.transform.localScale.z);
	}

	public void OpenTrailer ()
	{
		if (carringAmount > 0) {
			foreach (GameObject trailer in trailerBack) {
				trailer.GetComponent<RotatePanel> ().enabled = true;

			}	
			if (isFull || !isEmpty) {
				particle.enableEmission = true;
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.GRAINSOUND);
			}
		}
	}
	public void CloseTrailer ()
	{	
		foreach (GameObject trailer in trailerBack) {
			trailer.GetComponent<RotatePanel> ().enabled = false;	
		}
		particle.enableEmission = false;
	
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.STOPGRAINSSOUND);

	}
	public void SetCarringAmount(float amount)
	{
		this.carringAmount=amount;
	}
	public float GetReducedCarringAmout()
	{
		// With finalLevel 0.25, a scale of 0.125 and carringAmount 400, the ratio is 0.5, so 200
		// is subtracted and 200 returned. At or below initialLevel nothing is subtracted.
		return carringAmount-(grains.transform.localScale.y <=initialLevel?0f:(grains.transform.localScale.y/finalLevel) * carringAmount);
	}

	public void SetCarringAmount()
	{
		carringAmount = (grains.transform.localScale.y <= initialLevel ? 0f : (grains.transform.localScale.y / finalLevel)) * trailer.Capacity;
	}

	public float CalculateGrainsQuantity(float amount)
	{
		return (amount/finalLevel) *trailer.Capacity;
	}

	public bool IsFull(float amount)
	{
		return amount + carringAmount >= trailer.Capacity;
	}
}
