using UnityEngine;



    public class monster : MonoBehaviour {

		public float Defender;
		public TextMesh t1;
		public TextMesh t2;
		Motor engine;

        // Use this for initialization
        void Start()
        {
			
        }

        // Update is called once per frame
        void Update()
        {
			// Motor is looked up every frame, so a vehicle swapped in later is picked up.
			engine = GetComponentInChildren<Motor> ();

			if(engine){
				// Health is shown out of 1000, so 0.4567 becomes 456.
				Defender = Mathf.Floor(engine.health * 1000);
				t1.text = Defender + " / 1000";
				t2.text = Defender + " / 1000";
			}
        }

    
}
