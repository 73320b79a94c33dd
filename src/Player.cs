/*
 * Drives a 2D player vehicle. A click while grounded powers two wheel joints with a motor speed
 * that rises step by step, and the motor cuts out 300 ms after the last click. Colliders whose
 * names contain "Level" count as ground, and "LevelKiller" restarts the scene. Triggers named
 * "Coin" or "flag" update the score and level progress kept in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;



public class Player : MonoBehaviour {
    public Sprite[] textures;
    private int score;
    private DateTime time;
    /// <summary>
    /// -1 means the sprite is not yet chosen, so Update reads the saved colour index only on its
    /// first pass.
    /// </summary>
    private int playerColor = -1;
    private bool isMoving;
    private bool grounded = true;
    /// <summary>
    /// Counts overlapping ground colliders, so leaving one while touching another keeps grounded
    /// true.
    /// </summary>
    private int levelContacts;
    private int motorSpeed = 1000;

    
    void start() {
        

    }

    void Update() {
        try{
            Debug.Log("playerColor" + playerColor);
            if (playerColor == -1) {
                playerColor = PlayerPrefs.GetInt("playerColor");
            
                SpriteRenderer rend = this.GetComponent<SpriteRenderer>();
                rend.sprite = textures[playerColor];
            }
        }catch{}

        if (Input.GetMouseButtonDown(0) && grounded) {
            JointMotor2D motor = new JointMotor2D();
            // Speed is raised before use, so consecutive clicks give 2000, 3000 and so on,
            // reaching the 8000 cap on the seventh.
            motorSpeed += 1000;
            if (motorSpeed > 8000) {
                motorSpeed = 8000;
            }
            motor.motorSpeed = -motorSpeed;
            motor.maxMotorTorque = 8000;
            this.GetComponents<WheelJoint2D>()[0].useMotor = true;
            this.GetComponents<WheelJoint2D>()[0].motor = motor;

            this.GetComponents<WheelJoint2D>()[1].useMotor = true;
            this.GetComponents<WheelJoint2D>()[1].motor = motor;
            time = DateTime.Now;
            isMoving = true;
        }
        // Each click restarts the 300 ms window. When it lapses, speed returns to 1000, so the
        // next click starts again at 2000.
        if (time.AddMilliseconds(300) < DateTime.Now && isMoving == true) {
            isMoving = false;
            motorSpeed = 1000;
            this.GetComponents<WheelJoint2D>()[0].useMotor = false;
            this.GetComponents<WheelJoint2D>()[1].useMotor = false;
        }


        
    }

    void OnLevelWasLoaded(int level) {

    }

    void OnCollisionEnter2D(Collision2D other) {
        
        if (other.gameObject.name.Contains("LevelKiller")) {
        
            Die();
            
        }
        
        if (other.gameObject.name.Contains("Level")) {
            levelContacts += 1;
            grounded = true;
        }

    }

    void OnCollisionExit2D(Collision2D other) {
        
        if (other.gameObject.name.Contains("Level"))
        {
            levelContacts -= 1;
            // Stays grounded while at least one Level contact remains.
            grounded = levelContacts > 0;
        }


    }

    void OnTriggerEnter2D(Collider2D other){

        if (other.gameObject.name.Contains("Coin") ) {
            try {
                score = PlayerPrefs.GetInt("score");
            } catch {
                score = 0;
            }
            score += 1;

            int tScore = 0;

            try {
                tScore = PlayerPrefs.GetInt("TotalScore");
            } catch {
                tScore = 0;
            }

            // TotalScore only ever grows; it takes the run score once that passes it.
            if (tScore < score) {
                PlayerPrefs.SetInt("TotalScore", score);
            }

            PlayerPrefs.SetInt("score", score);
            Debug.Log(score);
            Destroy(other.gameObject);

        }else if (other.gameObject.name.Contains("flag")){
            try {
                int lvl = PlayerPrefs.GetInt("CurLevel");
                int maxLvl = PlayerPrefs.GetInt("TopLevel");

                // TopLevel advances only when the current level is the furthest reached.
                if(lvl >= maxLvl) {
                    PlayerPrefs.SetInt("TopLevel", (maxLvl + 1));

                }


                PlayerPrefs.SetInt("CurLevel", lvl + 1);

                UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
            } catch {
                // Any failure above falls back to the scene at build index 0.
                UnityEngine.SceneManagement.SceneManager.LoadScene(0);
            }

           
        }


    }

    void Die() {
        // Death clears only the run score; TotalScore is kept.
        score = 0;
        PlayerPrefs.SetInt("score", score);
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    void OnDisable() {

    }


}
