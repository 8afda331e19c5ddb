/*
 * Start stores the midpoint of the two eye positions and sets leftEyeAlign unless leftEyePosition
 * is exactly zero. Example: left (0,0) and right (2,0) give eyePosition (1,0) and leftEyeAlign
 * false.
 */
using UnityEngine;

namespace MeltaNo
{
	public class FaceDecoration : MonoBehaviour 
	{
		public Vector2 eyePosition{get;private set;}
        public Vector2 leftEyePosition;
        public Vector2 rightEyePosition;
        public Vector2 nosePosition;
        public Vector2 mouthPosition;
        public bool leftEyeAlign { get; private set;}
        public float eyesSpacing;
		public FaceDecorationType alignType=FaceDecorationType.AlignEye;

		void Start()
		{
			eyePosition = (leftEyePosition + rightEyePosition)/2;
			if(leftEyePosition == Vector2.zero){
				leftEyeAlign = false; 
			}else{
				leftEyeAlign = true;
			}
		}
	}
}
