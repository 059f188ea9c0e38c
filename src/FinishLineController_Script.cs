/*
 * Counts laps for the player and five rival cars as their colliders enter this trigger, and stores
 * the shared race clock into a car's finish time when its count reaches 3. Update keeps copying
 * the clock into the player's time every frame. Once the player's count is 3, the game-over scene
 * is loaded.
 */
using System;
using UnityEngine;

[Serializable]
public class FinishLineController_Script : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        Timer_Script.player_Timer = Timer_Script.timer;
    }

    /// <summary>
    /// The car's tag picks which counter to bump. The time is written only on the entry where the
    /// count becomes exactly 3, so a fourth crossing leaves it unchanged.
    /// </summary>
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("playerCar"))
        {
            carsController_Script.player_lapCount += 1;

            if (carsController_Script.player_lapCount == 3)
            {
                Timer_Script.player_Timer = Timer_Script.timer;
            }
        }

        if (other.CompareTag("enemyCar1"))
        {
            carsController_Script.enemy1_lapCount += 1;

            if (carsController_Script.enemy1_lapCount == 3)
            {
                Timer_Script.enemy1_Timer = Timer_Script.timer;
            }
        }

        if (other.CompareTag("enemyCar2"))
        {
            carsController_Script.enemy2_lapCount += 1;

            if (carsController_Script.enemy2_lapCount == 3)
            {
                Timer_Script.enemy2_Timer = Timer_Script.timer;
            }
        }

        if (other.CompareTag("enemyCar3"))
        {
            carsController_Script.enemy3_lapCount += 1;

            if (carsController_Script.enemy3_lapCount == 3)
            {
                Timer_Script.enemy3_Timer = Timer_Script.timer;
            }
        }

        if (other.CompareTag("enemyCar4"))
        {
            carsController_Script.enemy4_lapCount += 1;

            if (carsController_Script.enemy4_lapCount == 3)
            {
                Timer_Script.enemy4_Timer = Timer_Script.timer;
            }

            print(carsController_Script.enemy4_lapCount);
        }

        if (other.CompareTag("enemyCar5"))
        {
            carsController_Script.enemy5_lapCount += 1;

            if (carsController_Script.enemy5_lapCount == 3)
            {
                Timer_Script.enemy5_Timer = Timer_Script.timer;
            }
        }

        // This runs after every tag test, so any collider entering while the player's count is 3
        // calls gameOver again.
        if (carsController_Script.player_lapCount == 3)
        {
            gameOver();
        }
    }

    public virtual void gameOver()
    {
        // Takes the clock once more, right before the scene change.
        Timer_Script.player_Timer = Timer_Script.timer;
        Application.LoadLevel("gameOverScene");
    }
}
