/*
 * When the component starts, it picks one of eleven random cases and schedules one or two
 * motivational notifications with fixed titles, messages and delays. ScheduleCustom builds each
 * one with a random id, a green-tinted star small icon and a fixed large icon name, then hands it
 * to NotificationManager.SendCustom.
 */
using System;
using UnityEngine;
using Assets.SimpleAndroidNotifications;

public class Notification : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// The integer overload of Random.Range excludes its upper bound, so this yields 0 to 10
		// inclusive, and each numbered case has a one-in-eleven chance.
		switch (UnityEngine.Random.Range(0,11)){ 
		
		case 0:
			ScheduleCustom("LETS DO IT!","TRAIN AGAIN ON THE GYM!",TimeSpan.FromHours(8.0));
		break;
		
		case 1:
			ScheduleCustom("SANTA ALL I REALLY WANT...","...FOR CHRISTMAS IS: MUSCLES!!!",TimeSpan.FromHours(8.0));
		break;
		
		case 2:
			ScheduleCustom("BEAST MODE ON...","...KILL YOUR MUSCLES!!!",TimeSpan.FromHours(8.0));
		break;
		
		case 3:
			ScheduleCustom("30% WORKOUT - 70% DIET","WORKING OUT IS THE EASY PART!",TimeSpan.FromHours(8.0));
		break;
		
		case 4:
			ScheduleCustom("I PITY THE FOOLS WHO...","SKIP LEGDAY",TimeSpan.FromHours(8.0));
		break;
		
		case 5:
			ScheduleCustom("HARD A REST DAY.","FEEL SO SMALL AND WEAK...",TimeSpan.FromHours(8.0));
		break;
		
		// From here on, each case schedules two notifications with different delays; for example,
		// case 7 fires one after 2 hours and another after 15.
		case 6:
			ScheduleCustom("CARDIO MEANS...","LIFTING WEIGHTS FATSER",TimeSpan.FromHours(8.0));
			ScheduleCustom("30% WORKOUT - 70% DIET","WORKING OUT IS THE EASY PART!",TimeSpan.FromHours(5.0));
		break;
		
		case 7:
			ScheduleCustom("CARDIO MEANS...","LIFTING WEIGHTS FATSER",TimeSpan.FromHours(2.0));
			ScheduleCustom("HARD A REST DAY.","FEEL SO SMALL AND WEAK...",TimeSpan.FromHours(15.0));
		break;
		
		case 8:
			ScheduleCustom("LOSERS MAKE EXCUSES","WINNERS MAKE GAINZ",TimeSpan.FromHours(5.0));
			ScheduleCustom("CARDIO MEANS...","LIFTING WEIGHTS FATSER",TimeSpan.FromHours(21.0));
		break;
		
		case 9:
			ScheduleCustom("SITTING IS KILL YOU!","LETS GO TO THE GYM!",TimeSpan.FromHours(22.0));
			ScheduleCustom("LOSERS MAKE EXCUSES","WINNERS MAKE GAINZ",TimeSpan.FromHours(4.0));
		break;
		
		case 10:
			ScheduleCustom("NO PAIN NO GAIN","TURN BEAST MODE ON!",TimeSpan.FromHours(22.0));
			ScheduleCustom("SITTING IS KILL YOU!","LETS GO TO THE GYM!",TimeSpan.FromHours(4.0));
		break;



		default:
			ScheduleCustom("LETS DO IT!","TRAIN AGAIN ON THE GYM!",TimeSpan.FromHours(4.0));
			ScheduleCustom("NO PAIN NO GAIN","TURN BEAST MODE ON!",TimeSpan.FromHours(22.0));
		break;

		}




	}





	public void ScheduleCustom(String _title,String _message, System.TimeSpan _delay)
	{
		// The id is drawn at random from 0 up to but not including int.MaxValue, so the two
		// notifications from one start get separate ids unless the draw repeats.
		var notificationParams = new NotificationParams
		{
			Id = UnityEngine.Random.Range(0, int.MaxValue),
			Delay = _delay,
			Title = _title,
			Message = _message,
			Ticker = "Ticker",
			Sound = true,
			Vibrate = true,
			Light = true,
			SmallIcon = NotificationIcon.Star,
			SmallIconColor = new Color(0, 0.5f, 0),
			LargeIcon = "app_icon"

		};
		NotificationManager.SendCustom(notificationParams);
	}
}
