/*
 * Counts completed tasks and records which game was lost, exposing the latest instance through a
 * static field set in Awake.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public int tasksCompleted;
    /// <summary>
    /// Stays null until GameLoose runs.
    /// </summary>
    public int? lostGame;

    void Awake()
    {
        Instance = this;
    }

    public void TaskComplete()
    {
        tasksCompleted++;
        print("Tasks completed: " + tasksCompleted);
    }

    public void GameLoose(int index)
    {
        lostGame = index;
        print("Game lost: " + index);
    }
}
