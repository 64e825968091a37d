using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One level: its characters, vehicles, drone and weather. Nothing in it moves until startGame.
/// A level that names its one true target answers GamePlayManager.onWrongEnemyKilled, so any other
/// enemy killed there is the wrong guy.
/// </summary>
public class LevelScript : MonoBehaviour
{
    [HideInInspector] public int killCount;
    public List<GameObject> _characters = new List<GameObject>();
    public bool isHostageLevel;
    public bool isDay = true;
    public GameObject trueTarget;
    public SimpleVehicle[] vehicles = new SimpleVehicle[0];
    public Drone drone;
    public LightningStrike lightningStrike;

    void OnEnable()
    {
        if (trueTarget) GamePlayManager.onWrongEnemyKilled += IsWrongGuy;
    }

    void OnDisable()
    {
        GamePlayManager.onWrongEnemyKilled -= IsWrongGuy;
    }

    bool IsWrongGuy(GameObject killedGuy)
    {
        return killedGuy != trueTarget;
    }

    public void startGame()
    {
        foreach (GameObject character in _characters)
            character.GetComponent<CharacterBehaviour>().enabled = true;
        foreach (SimpleVehicle vehicle in vehicles)
            vehicle.enabled = true;
        if (drone) drone.enabled = true;
        if (lightningStrike) lightningStrike.SetNextStrikeTimer();
    }

    public void alertAllcharacters()
    {
        foreach (GameObject character in _characters)
            character.GetComponent<CharacterBehaviour>().Alert();
    }

    /// <summary>
    /// The slow-motion last shot plays at a tenth of normal speed, and the characters and the drone
    /// hold still, so that the bullet meets its target where the shot found it.
    /// </summary>
    public void SlowDownEnvironment()
    {
        Time.timeScale = 0.1f;
        foreach (GameObject character in _characters)
            character.GetComponent<CharacterBehaviour>().enabled = false;
        if (drone) drone.enabled = false;
    }
}
