/*
 * A collectible checkpoint. Each frame it checks the current car's distance. On first contact it
 * plays a sound, tints green and reports itself to the tutorial or drift burner manager, depending
 * on level type. It then hides the choragiew, marks its MeshSpoot achieved and destroys itself
 * about one second later. Instances sort by id.
 */
using UnityEngine;

public class Spoot : MonoBehaviour , System.IComparable<Spoot>{ 
	public GameObject choragiew;
	public SpootType type;
	public int id;
	public GameObject sign;
	public bool positive = true;
	/// <summary>
	/// The collection radius scales with size: the default 4.5 gives 5.8, and 9 gives 11.6.
	/// </summary>
	public float size = 4.5f;
	bool achieved = false;
	float time = 1;
	
	void Start () {
		// Negative spoots start with a blue tint instead of the material's own colour.
		if (!positive)
		{
			sign.renderer.material.SetColor("_TintColor",new Color(0, 0.29411764705882352941176470588235f, 1.0f));
			choragiew.renderer.material.SetColor("_TintColor",new Color(0, 0.29411764705882352941176470588235f, 1.0f));
		}
	}
	
	void Update () {
	
		// achieved guards this block, so collection, sound and manager calls happen only once.
		if (!achieved && Vector3.Distance (CurrentCar.transform.position, this.transform.position) < size*5.8f/4.5f)  
		{
			achieved = true;
			SoundManager.Play.Checkpoint();
			sign.renderer.material.SetColor("_TintColor",new Color(0.1f, 1, 0.33f, 1.0f));
			if(choragiew != null) 
				choragiew.renderer.material.SetColor("_TintColor",new Color(0.1f, 1, 0.33f, 1.0f));

			if(LevelsManager.CurrentLevel.type == LevelType.Tutorial)
			{
					SingletonBehaviour<TutorialManager>.Instance.Collect(this);
			}


			if(LevelsManager.CurrentLevel.type == LevelType.DriftBurner)
			{
				SingletonBehaviour<DriftBurnerManager>.Instance.Collect(this);
			}

		}
			

		if (achieved) 
		{
			sign.GetComponent<MeshSpoot>().achieved = true;
			if(choragiew != null) choragiew.gameObject.SetActive(false);

			// time starts at 1, so the object is destroyed on the first frame more than one second
			// after collection.
			time -= Time.deltaTime;

			if (time < 0)
			Destroy (this.gameObject);
		}
	}
	
	
	#region IComparable implementation
	public int CompareTo (Spoot other)
	{
		return id.CompareTo(other.id);
	}
	#endregion
}
