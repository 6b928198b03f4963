/*
 * Groups a run's bike position, score, overtake count, total mileage, game and speed levels and
 * road as plain get/set properties.
 */
using UnityEngine;

public class ReviveModel {
   public ReviveModel()
   {
   }
    public float motoCurrentPosition { get; set; }
    public float gameCurrentScore { get; set; }
    public int gameCurrentOvertake { get; set; }
    public float gameCurrentTotalMileage { get; set; }
    public int gameLevel { get; set; }
    public int speedLevel { get; set; }
    public int gameRoad { get; set; }
    
}
