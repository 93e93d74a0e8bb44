/*
 * Applies one vehicle's set of materials to named child meshes of the object tagged VEHICLE when
 * the scene starts. Start turns the ID from ButtonNext into an index into textures, finds the
 * child meshes by name, then calls UpdateColor, which reads that index's entry.
 */
using UnityEngine;

public class HandleColorChanges : MonoBehaviour {

	[System.Serializable]
	public class VehiclesPartsTextures {
		public Material vehicleFrontTex;
		public Material vehicleFrontStripTex;
		public Material vehicleBackStripTex;
		public Material shadeStripTex;
		
		public Material[] vehicleBackTex;
	}

	public VehiclesPartsTextures[] textures;
	
	GameObject Vehicle;
	GameObject vehicleModel;
	
	GameObject vehicleFront;
	GameObject vehicleBack;
	
	GameObject vehicleBackStrip;
	GameObject vehicleFrontStrip;
	
	GameObject shadeStrip;
	
	private int VehicleId;
	
	void Start () 
	{

		Debug.Log ("ButtonNext.vehicleID:\t" + ButtonNext.vehicleID);
		
		// The ID counts from one. For example, 1 gives index 0, while 0 or less clamps to 0 and 6
		// clamps to 3.
		VehicleId = ButtonNext.vehicleID - 1;
		if(VehicleId < 0)
		{
			VehicleId = 0;
		}
		if(VehicleId > 3)
		{
			VehicleId = 3;
		}
		Debug.Log ("-VehicleId:\t" + VehicleId);
		
		// If the tag or any child name is not found, the chained .gameObject access throws.
		Vehicle = GameObject.FindGameObjectWithTag("VEHICLE");
		
		vehicleModel = Vehicle.transform.FindChild("humvee_n").gameObject;
		
		vehicleFront = vehicleModel.transform.FindChild("Box001").gameObject;
		vehicleBack = vehicleModel.transform.FindChild("Box005").gameObject;
		
		vehicleBackStrip = vehicleModel.transform.FindChild("Box006").gameObject;
		vehicleFrontStrip = vehicleModel.transform.FindChild("Box007").gameObject;
		
		shadeStrip = vehicleModel.transform.FindChild("Box021").gameObject;
		
		UpdateColor();
	}

	void UpdateColor(){	
		vehicleFront.gameObject.GetComponent<Renderer>().material = textures[VehicleId].vehicleFrontTex;
		// Replaces the whole materials array so each submesh slot of the back mesh gets its own
		// material.
		vehicleBack.gameObject.GetComponent<Renderer>().materials = textures[VehicleId].vehicleBackTex;
		
		vehicleFrontStrip.gameObject.GetComponent<Renderer>().material = textures[VehicleId].vehicleFrontStripTex;
		vehicleBackStrip.gameObject.GetComponent<Renderer>().material = textures[VehicleId].vehicleBackStripTex;
		
		shadeStrip.gameObject.GetComponent<Renderer>().material = textures[VehicleId].shadeStripTex;
		
		
	}
}
