using UnityEngine;

public class BazerPath : MonoBehaviour
	{
   public Transform[] path;
	public float percentage;
		public float speed;
	public bool loop = true;
	public int soldierNo = 1;
	public static bool isStopPath1;
	public static bool isStopPath2;
	private int isMoveNo = 1;      

	public static bool stopItween=false;



	void Start () {
		
	}

	void Update () {

		
		if(this.gameObject !=null  && isStopPath1 == false   )
		{
			percentage += speed;
			/*****
				This part of the code will keep on moving the attached object.
			Once the end of the point array is reached, it will loop back to the start.
			*****/
			
			
			iTween.PutOnPath(this.gameObject, path, percentage);
			// Aiming 0.05 further along the path keeps the object facing its direction of travel.
			transform.LookAt(iTween.PointOnPath(path, percentage + 0.05f));

			
			if (percentage >= 0.9f) 
			{
				if (loop) 
				{
					percentage = 0;
					
				}
				else 
				{
					iTween.Stop (gameObject);
					// The flag is static, so every BazerPath stops moving once any one reaches its
					// end.
					isStopPath1=true;

				}
			}
			
		}

	}
}
