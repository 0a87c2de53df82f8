using UnityEngine;
using UnityEngine.Events;

public class EarthStructure_ClickedEvent : MonoBehaviour
{

    public UnityEvent ClickedEvent;

	// Use this for initialization
	void Start () 
	{
		
	}

	private void OnMouseDown()
	{
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
