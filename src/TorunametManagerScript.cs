using UnityEngine;
using System.Collections;

/// <summary>
/// Holds tournament state in a single object that persists across scenes and exists only while
/// ControllerScript.isTorunament is true. The first instance keeps itself through scene loads and
/// picks an opponent straight away. Any later or non-tournament instance destroys itself.
/// </summary>
public class TorunametManagerScript : MonoBehaviour {
	static TorunametManagerScript mInstance=null;
	public static int depthOfTournament=3;
	public int tournamentProgressStatus=1;
	ArrayList arrayOfTeams;
	
	
	public static TorunametManagerScript instance{
		get{
			if(mInstance==null){
				Debug.Log("Instance is null");
			}
			return mInstance;
		}
	}
	
	public void Awake()
	{
        if (!ControllerScript.isTorunament)
        {
            Destroy(gameObject);
            return;
        }
		if(mInstance==null)
		{
			mInstance=this;
			arrayOfTeams=new ArrayList();
			Debug.Log("DontDestroyOnLoad");
			DontDestroyOnLoad(gameObject);		
			selectRandomTeamsForTournament();			
		}
		else{
		
			Debug.Log("DESTROY");
			Destroy(gameObject);
		}
		
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void selectRandomTeamsForTournament(){
		// This local array hides the field of the same name, so "this.arrayOfTeams" below refers
		// to the teams already picked.
		string[] arrayOfTeams=ControllerScript.getArrayOfTeams();
		
		// The integer Range(0,9) yields 0 to 8, so only the first nine team names can be chosen.
		int index=Random.Range(0,9);
		string value=arrayOfTeams[index];
		// A name that has already been picked, or that matches team1, triggers a fresh recursive
		// draw. For example, if index 4 names team1, the method calls itself again.
		if(!this.arrayOfTeams.Contains(value) && !value.Equals(ControllerScript.team1)){
			this.arrayOfTeams.Add(value);
			// team2 stores the array index of the team, not its name.
			ControllerScript.team2=index;
		Debug.Log(ControllerScript.team1+" VS "+ControllerScript.team2);
		}
		else{
			selectRandomTeamsForTournament();
		}
		
		
	}
}
