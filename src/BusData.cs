/*
 * Keeps one lazily created instance that records unlocked buses in PlayerPrefs and reads them back
 * as a list.
 */
using UnityEngine;
using System.Collections.Generic;

public class BusData {
  private const string bus2 = "2";
  private const string bus3 = "3";

  private static BusData _busData;
  private BusData(){

  }

  public static BusData _BusInstance {
    get {
      if(_busData == null){
        return _busData = new BusData();
      }
      return _busData;
    }
  }

  public void unlockBus(int index){
    if(index == 1){
      PlayerPrefs.SetInt(bus2, index);
    }
    if(index == 2){
      PlayerPrefs.SetInt(bus3, index);
    }
  }

  /// <summary>
  /// Each stored value equals its unlock index, so the list holds 1, 2 or both in that order; unset
  /// keys read as 0 and are skipped.
  /// </summary>
  public List<int> getUnlockBus(){
    List<int> _list = new List<int>();
    if(PlayerPrefs.GetInt(bus2) > 0 ){
      _list.Add(PlayerPrefs.GetInt(bus2));
    }
    if(PlayerPrefs.GetInt(bus3) > 0 ){
      _list.Add(PlayerPrefs.GetInt(bus3));
    }
    return _list;

  }
}
