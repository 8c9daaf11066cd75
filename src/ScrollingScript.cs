/*
 * Scrolls the background parts each frame by speed times direction, adds to a distance shown in
 * distanceLabel, and raises the level when that distance reaches the current milestone. Start
 * resets the distance, sets level 1 with speed from levelSpeeds[0], and updates enemy speeds.
 * Update does nothing while the game is over or paused. With looping on, the lowest part is moved
 * above the others and the array is rotated, so the transform at a given index, such as the
 * backgroundPart[2] used by LevelController, changes over time.
 */
using UnityEngine;

public class ScrollingScript : MonoBehaviour
{
    public Vector2 speed = new Vector2(0, 10);
    public Vector2 direction = new Vector2(-1, 0);
    public bool isLinkedToCamera = false;
    public bool isLooping = false;
    public Transform[] backgroundPart;
    float distance;
    public UILabel distanceLabel;
    GameManager gameMananger;
    // Use this for initialization
    void Start()
    {
        gameMananger = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        distance = 0;
        speed.y = GameManager.instance.levelSpeeds [0];
        gameMananger.currentLevel = 1;
        gameMananger.ChangeEnemySpeeds ();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.instance.isGameOver || GameManager.instance.isGamePaused) {
            return;
        }
        Vector3 movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);

        movement *= Time.deltaTime;
        // Every part gets the same offset, so the parts keep their spacing.
        for (int i = backgroundPart.Length - 1; i >= 0; i -= 1)
        {
            backgroundPart [i].transform.Translate (movement);
        }

        // Distance grows by speed.y / 40 each frame, not by Time.deltaTime. For example, a speed.y
        // of 400 adds 10 per frame.
        distance += speed.y / 40;
        Debug.Log ("distance : " + Mathf.FloorToInt (distance));
        distanceLabel.text = Mathf.FloorToInt (distance).ToString ();

        // The guard keeps both lookups in range. With 5 level speeds, level 4 can rise to 5 and
        // read levelSpeeds[4], but level 5 stops advancing.
        if (gameMananger.currentLevel < gameMananger.levelSpeeds.Length) {
            Debug.Log ("labl:" + int.Parse (distanceLabel.text)+"/nMile" + gameMananger.levelMilestones[gameMananger.currentLevel - 1]);
            // The level rises only on a frame where the floored distance equals the milestone
            // exactly. If each frame adds 10, floored values step by 10 and can pass over a
            // milestone between them.
            if (int.Parse (distanceLabel.text) == gameMananger.levelMilestones [gameMananger.currentLevel - 1]) {
                gameMananger.currentLevel += 1;
                speed.y = gameMananger.levelSpeeds [gameMananger.currentLevel - 1];
                GameManager.instance.ChangeEnemySpeeds ();
            }
        }

        if (isLinkedToCamera)
        {
            Camera.main.transform.Translate(movement);
        }
        
        if (isLooping)
        {

            Transform firstChild = backgroundPart[0];

            if (firstChild != null)
            {
                // Only the height, 1024, is used to stack the parts.
                Vector3 partSize = new Vector3 (768, 1024, 0);
                // Once the first part's world y drops below the camera's y, the last part is
                // placed one height above the first and the array rotates right. For example,
                // [A,B,C] becomes [C,A,B], with C on top.
                if (firstChild.position.y < Camera.main.transform.position.y)
                {
                    Transform lastPart = backgroundPart[backgroundPart.Length - 1];
                    lastPart.localPosition = new Vector3 (firstChild.localPosition.x, firstChild.localPosition.y + partSize.y, firstChild.localPosition.z);
                    for (int i = backgroundPart.Length - 1; i > 0; i--) {
                      backgroundPart [i] = backgroundPart [i - 1];
                    }
                    backgroundPart [0] = lastPart;
                }
            }
        }
    }
}
