/*
 * Scrolls two background transforms leftward each frame and leapfrogs them into an endless strip,
 * using the positions, gap and sprite size captured in Awake.
 */
using UnityEngine;

namespace DarkRoom.Game
{
    public class SpriteRendererRoll : MonoBehaviour
    {
        [SerializeField, Tooltip("滚动速度X轴")]
        private float speed_x;

        [SerializeField]
        private Transform bg1;
        [SerializeField]
        private Transform bg2;
        private float startPosX;
        private float endPosX;
        private float distance;
        private Vector2 size;

        public float SpeedX => speed_x;

        void Awake()
        {
            startPosX = bg1.position.x;
            endPosX = bg2.position.x;
            distance = Mathf.Abs(startPosX - endPosX);

            size = bg1.GetComponent<SpriteRenderer>().bounds.size;
        }
        void Update()
        {
            Roll();
        }

        public void SetSpeedXWithSize(float speedWithSize)
        {
            speed_x = speedWithSize;
        }

        public void SetSpeedX(float speed)
        {
            // Speed here is in sprite widths per second; size is read in Awake, so before Awake it
            // is zero.
            speed_x = speed * size.x;
        }
        void Roll()
        {
            if (speed_x == 0) return;
            bg1.Translate(new Vector3(-speed_x * Time.deltaTime, 0, 0));
            bg2.Translate(new Vector3(-speed_x * Time.deltaTime, 0, 0));

            // Wraps once a piece has slid one gap left of bg1's start: with bg1 at 0, bg2 at 10
            // and a gap of 10, bg1 reaching -10 finds bg2 at 0 and jumps to 10.
            if (bg1.position.x <= startPosX - distance)
            {
                bg1.position = new Vector3(bg2.position.x + distance, bg1.position.y, bg1.position.z);

            }
            if (bg2.position.x <= startPosX - distance)
            {
                bg2.position = new Vector3(bg1.position.x + distance, bg2.position.y, bg2.position.z);
            }
        }
    }
}
