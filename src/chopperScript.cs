/*
 * Chooses the level opening from the saved CurrentLevel value, which defaults to 1. In level 1 a
 * scripted intro plays with Invoke delays in scaled time. At 2.2 s the third-person player starts
 * running, at 5.2 s its parent is lowered, and at 9.2 s the gun meshes appear, the player and
 * chopper camera are hidden and spline movement begins. Levels 2, 5–8 and 11–15 show the gun
 * meshes immediately; other levels do neither.
 */
using UnityEngine;

public class chopperScript : MonoBehaviour
{
	public GameObject chopper;
	public GameObject chopperCamera;
	public Camera fpcCamera;
	public GameObject fpc_Player;
	public GameObject tpc_Player;
	public GameObject tpc_Parent;
	public Camera gunView;
	public GameObject[] gunMesh;
	int level;
	SWS.splineMove sM;
	
	void Awake()
	{
		sM = GetComponent<SWS.splineMove>();
	}
	void Start ()
	{
		level=PlayerPrefs.GetInt("CurrentLevel",1);
		if(level == 1) 
			Invoke("startRunning",2.2f);
		else if(level == 2  || level == 5 || level == 6 || level == 7 || level == 8 || level == 11 || level== 12 || level==13 || level==14 || level==15)
			activateMeshes();
	}
	void Update ()
	{
	
	}

	void startRunning()
	{
		tpc_Player.GetComponent<Animation>().Play("Run");
		Invoke("AdjustParent",3.0f);
		Invoke("startMovingPlane",7.0f);
	}
	void AdjustParent()
	{
		tpc_Parent.transform.position=new Vector3(tpc_Parent.transform.position.x,0.33f,tpc_Parent.transform.position.z);
	}
	void disableSmoothFollow()
	{
		// Forwards to the chopper camera by message; no caller appears here.
		chopperCamera.SendMessage("disableSmoothFollow");
	}
	void startMovingPlane()
	{
		activateMeshes();
		tpc_Player.SetActive(false);
		sM.StartMove();
		chopperCamera.SetActive(false);
	}
	void activateMeshes()
	{
		// gunMesh needs at least 10 entries. The first seven need a MeshRenderer and entries 7 to
		// 9 a SkinnedMeshRenderer.
		for(int i=0;i<7;i++)
			gunMesh[i].GetComponent<MeshRenderer>().enabled=true;
		for(int i=7;i<10;i++)
			gunMesh[i].GetComponent<SkinnedMeshRenderer>().enabled=true;
	}
}
