using UnityEngine;
/// <summary>
/// Inspector help text for LevelSelection's fields; LevelSelection does not read these strings.
/// </summary>
[System.Serializable]
public class Note
{
    public string pos = "startpos of prefab in scene ";
    public string totalobjectsinprefab = "totalbuttons in prefab";
    public string finalval = "difference between zvalue of forstbutton and final button";
    public string Ex = "-10-50=60";
}
public class LevelSelection : MonoBehaviour {

	public float speed =0.1f;//speed  of LevelSelection list


	public Note noteforbelow;

	public GameObject[] bgtheme;
	//bg themes used in level selection in each 100 levels

	public GameObject obj;
	//obj is to store prefab;


	public int totallevels;
	//totallevels that need to buildm

	public int noofobjectstobecreated;
	//prefabs needed for this total level

	public GameObject[] clone;
	//container to ctore clones of prefab


	public int totalobjectsinprefab;
	//we need to know the nuber of buttons in one prebab....



	public float reqdisttootherprefab;
	//each prefab buytton has a range of area ...we need to know to the distance to its other prefab to kep intecting...

	public Vector3 pos;
	//start pos;
	public int finalval;
	//final pos;

	void Start () {

	// Copies needed is totallevels divided by totalobjectsinprefab, rounded up: 45 levels at 10
	// per prefab gives 4.5, so 5. totalobjectsinprefab must be nonzero, or the integer division
	// throws.
	float x =	(float)totallevels/(float)totalobjectsinprefab;
	Debug.Log(x);
		noofobjectstobecreated = totallevels/totalobjectsinprefab;
		if(x==noofobjectstobecreated)
		{
			noofobjectstobecreated = totallevels/totalobjectsinprefab;
	
		}
		else
		{
			noofobjectstobecreated = totallevels/totalobjectsinprefab+1;
		}

		clone = new GameObject[noofobjectstobecreated];

		//this for loop creates the prefab objects;
		for(int i =0; i<noofobjectstobecreated;i++)
		{
			if(i==0)
			{
				clone[i] = Instantiate(obj,this.transform.position,this.transform.rotation) as GameObject;
				clone[i].gameObject.transform.parent = this.transform;
			}
			else
			{
				// Each copy starts at the previous one and moves reqdisttootherprefab on y, so
				// copies stack at equal spacing.
				clone[i] = Instantiate(obj,clone[i-1].gameObject.transform.position,this.transform.rotation) as GameObject;

				//now move the parent object toits post -70 units (it varies)
				clone[i].gameObject.transform.position = new Vector3(clone[i].transform.position.x,clone[i].transform.position.y + reqdisttootherprefab,clone[i].transform.position.z);


				clone[i].gameObject.transform.parent = this.transform;
			}

			foreach(Transform child in transform)
			{

				if(child.name != "lava"){
					clone[i].name = i.ToString();
					
					for (int j = 0; j < child.childCount; j++)
					{
						Transform grandChild = child.GetChild(j);
						// Buttons get their global level number: prefab 2 with 10 buttons gives 21
						// to 30. This needs child.name to parse as an integer.
						int levelNumber =  int.Parse(child.name)*totalobjectsinprefab +(j+1);
						grandChild.name = levelNumber.ToString();
					}
				}
			}
		}
	}
	
	void Update ()
	{
		// Scrolling is clamped between pos.y and -noofobjectstobecreated*finalval, e.g. 5 copies
		// with finalval 60 gives -300.
		if (this.transform.position.y >= pos.y)
		{
			this.transform.position = pos;
		}
		if(this.transform.position.y <= -noofobjectstobecreated * finalval)
		{
			this.transform.position = new Vector3(this.transform.position.x,-noofobjectstobecreated * finalval,this.transform.position.z);
		}
		// Not scaled by deltaTime, so the keyboard moves 10 units per frame.
		this.transform.Translate(0.0f,Input.GetAxis("Vertical")*10.0f,0);
		
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Moved) {
				
				// Get movement of the finger since last frame 
				Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;
				// Move object across XY plane 
				this.transform.Translate (0.0f, touchDeltaPosition.y*speed, 0);
			}
		}
	}
}
