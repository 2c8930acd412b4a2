/*
 * Drives a jointed body through six HingeJoint2D motors found by child index. Children 7, 8, 9 and
 * 10 turn in opposite pairs, while children 3 and 6 are either powered or left idle with a weak
 * hold. EnableSecondaryMotors and EnablePrimaryMotors only set acts or act, and
 * DriveSecondaryMotors or DrivePrimaryMotors then does nothing unless its flag is true. Each Drive
 * method applies MotorSpeed with torque 2000. Start and each Stop method clear a flag and return
 * all six joints to speed 0 with a low holding torque. The motors and limits are structs, so every
 * change is read, edited and then assigned back to the joint.
 */
using UnityEngine;
using UnityEngine.UI;
public class stikma : MonoBehaviour
{ // скрипт стиклайнера
	/// <summary>
	/// Gate for DrivePrimaryMotors; set by EnablePrimaryMotors and cleared by StopPrimaryMotors.
	/// </summary>
	public bool act; //активен задний стиклегс
	/// <summary>
	/// Gate for DriveSecondaryMotors; set by EnableSecondaryMotors and cleared by Start and
	/// StopSecondaryMotors.
	/// </summary>
	public bool acts; //активен передний стиклегс
	/// <summary>
	/// Shared by both Drive methods, which apply it as +MotorSpeed or -MotorSpeed depending on the
	/// joint; it is an int, converted to float when assigned to motorSpeed.
	/// </summary>
	public int MotorSpeed; //скорость моторов
	public AudioClip click1; //звук для интерфейса

	/// <summary>
	/// Puts the rig in the same idle state that StopSecondaryMotors produces. The object needs at
	/// least 11 children, with a HingeJoint2D on children 3, 6, 7, 8, 9 and 10, or GetChild or the
	/// motor access throws.
	/// </summary>
	void Start()
	{ //начальные значения нужных параметров объекта
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().useLimits = false;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().useLimits = false;
		acts = false;

		// The motor is a struct copy, so the edit only takes effect once it is assigned back to
		// the joint.
		JointMotor2D mrr = gameObject.transform.GetChild(7).GetComponent<HingeJoint2D>().motor;
		mrr.motorSpeed = 0;
		mrr.maxMotorTorque = 3;
		gameObject.transform.GetChild(7).GetComponent<HingeJoint2D>().motor = mrr;
		JointMotor2D mrrs = gameObject.transform.GetChild(10).GetComponent<HingeJoint2D>().motor;
		mrrs.motorSpeed = 0;
		mrrs.maxMotorTorque = 3;
		gameObject.transform.GetChild(10).GetComponent<HingeJoint2D>().motor = mrrs;
		// Children 8 and 9 first receive the values from 7 and 10, then are rewritten below with
		// the same speed 0 and torque 3.
		gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor = mrr;
		gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor = mrrs;

		JointMotor2D m = gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor;
		m.motorSpeed = 0;
		m.maxMotorTorque = 3;
		gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor = m;
		JointMotor2D m1 = gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor;
		m1.motorSpeed = 0;
		m1.maxMotorTorque = 3;
		gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor = m1;

		// Speed 0 with torque 1.5 gives joints 3 and 6 a weaker hold than the torque 3 used on
		// joints 7 to 10.
		JointMotor2D m3 = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().motor;
		JointAngleLimits2D l = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits; //ограничения угла
		l.min = 380;
		l.max = 0;
		m3.motorSpeed = 0;
		m3.maxMotorTorque = 1.5f;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().motor = m3;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().useLimits = false;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits = l;

		JointMotor2D m4 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().motor;
		JointAngleLimits2D l1 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits;
		l1.min = 380;
		l1.max = 0;
		m4.motorSpeed = 0;
		m4.maxMotorTorque = 1.5f;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().motor = m4;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().useLimits = false;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits = l1;

		// Both structs are read after the 380/0 write, then widened to -100000000..100000000.
		// Joint 3 gets the copy read from 6 and joint 6 the copy read from 3, but the values are
		// identical, so both end with the wide range.
		JointAngleLimits2D l2 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits;
		l2.max = 100000000;
		l2.min = -100000000;
		JointAngleLimits2D l3 = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits;
		l3.max = 100000000;
		l3.min = -100000000;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits = l2;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits = l3;
	}
	/// <summary>
	/// With MotorSpeed 300, joints 7 and 10 end at -300 and joints 8, 9, 3 and 6 at +300, all with
	/// torque 2000. Does nothing while acts is false, so EnableSecondaryMotors must run first.
	/// </summary>
	public void DriveSecondaryMotors()
	{ //функция активации переднего стиклегса
		if (acts)
		{
			JointMotor2D mrr = gameObject.transform.GetChild(7).GetComponent<HingeJoint2D>().motor;
			mrr.motorSpeed = -MotorSpeed;
			mrr.maxMotorTorque = 2000;
			gameObject.transform.GetChild(7).GetComponent<HingeJoint2D>().motor = mrr;
			JointMotor2D mrrs = gameObject.transform.GetChild(10).GetComponent<HingeJoint2D>().motor;
			mrrs.motorSpeed = -MotorSpeed;
			mrrs.maxMotorTorque = 2000;
			gameObject.transform.GetChild(10).GetComponent<HingeJoint2D>().motor = mrrs;
			// Joints 8 and 9 briefly get the negative-speed values; the next block sets them to
			// +MotorSpeed, so they end up turning opposite to 7 and 10.
			gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor = mrr;
			gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor = mrrs;

			JointMotor2D m = gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor;
			m.motorSpeed = MotorSpeed;
			m.maxMotorTorque = 2000;
			gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor = m;
			JointMotor2D m1 = gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor;
			m1.motorSpeed = MotorSpeed;
			m1.maxMotorTorque = 2000;
			gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor = m1;

			// Unlike the other methods, this one powers joints 3 and 6. It stores limits of min
			// 380 and max 0 without widening them and without touching useLimits; every method
			// here sets useLimits to false, so these limits only bind if something else sets it
			// true.
			JointMotor2D m3 = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().motor;
			JointAngleLimits2D l = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits;
			l.min = 380;
			l.max = 0;
			m3.motorSpeed = MotorSpeed;
			m3.maxMotorTorque = 2000;
			gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().motor = m3;
			gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits = l;

			JointMotor2D m4 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().motor;
			JointAngleLimits2D l1 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits;
			l1.min = 380;
			l1.max = 0;
			m4.motorSpeed = MotorSpeed;
			m4.maxMotorTorque = 2000;
			gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().motor = m4;
			gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits = l1;
		}
	}
	/// <summary>
	/// Mirrors DriveSecondaryMotors on joints 7 to 10. With MotorSpeed 300, joints 7 and 10 go to
	/// +300 and 8 and 9 to -300 at torque 2000, while joints 3 and 6 return to idle. Does nothing
	/// while act is false.
	/// </summary>
	public void DrivePrimaryMotors()
	{ // функиця активации заднего стиклегса
		if (act)
		{
			JointMotor2D mrr = gameObject.transform.GetChild(7).GetComponent<HingeJoint2D>().motor;
			mrr.motorSpeed = MotorSpeed;
			mrr.maxMotorTorque = 2000;
			gameObject.transform.GetChild(7).GetComponent<HingeJoint2D>().motor = mrr;
			JointMotor2D mrrs = gameObject.transform.GetChild(10).GetComponent<HingeJoint2D>().motor;
			mrrs.motorSpeed = MotorSpeed;
			mrrs.maxMotorTorque = 2000;
			gameObject.transform.GetChild(10).GetComponent<HingeJoint2D>().motor = mrrs;

			JointMotor2D m = gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor;
			m.motorSpeed = -MotorSpeed;
			m.maxMotorTorque = 2000;
			gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor = m;
			JointMotor2D m1 = gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor;
			m1.motorSpeed = -MotorSpeed;
			m1.maxMotorTorque = 2000;
			gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor = m1;

			// Resetting joints 3 and 6 here undoes any powering left on them by
			// DriveSecondaryMotors.
			JointMotor2D m3 = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().motor;
			JointAngleLimits2D l = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits;
			l.min = 380;
			l.max = 0;
			m3.motorSpeed = 0;
			m3.maxMotorTorque = 1.5f;
			gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().motor = m3;
			gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().useLimits = false;
			gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits = l;

			JointMotor2D m4 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().motor;
			JointAngleLimits2D l1 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits;
			l1.min = 380;
			l1.max = 0;
			m4.motorSpeed = 0;
			m4.maxMotorTorque = 1.5f;
			gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().motor = m4;
			gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().useLimits = false;
			gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits = l1;


			// Same cross-assignment as in Start; both joints end with limits
			// -100000000..100000000.
			JointAngleLimits2D l2 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits;
			l2.max = 100000000;
			l2.min = -100000000;
			JointAngleLimits2D l3 = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits;
			l3.max = 100000000;
			l3.min = -100000000;
			gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits = l2;
			gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits = l3;
		}
	}
	/// <summary>
	/// Clears acts and resets all six joints, including joints 7 to 10 that DrivePrimaryMotors may
	/// be driving. Because act stays true, DrivePrimaryMotors must be called again to resume.
	/// </summary>
	public void StopSecondaryMotors()
	{ //функция выключения переднего стиклегса
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().useLimits = false;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().useLimits = false;
		acts = false;
		// A motor at speed 0 with torque 3 acts as a weak brake on joints 7 to 10 rather than
		// leaving them free.
		JointMotor2D mrr = gameObject.transform.GetChild(7).GetComponent<HingeJoint2D>().motor;
		mrr.motorSpeed = 0;
		mrr.maxMotorTorque = 3;
		gameObject.transform.GetChild(7).GetComponent<HingeJoint2D>().motor = mrr;
		JointMotor2D mrrs = gameObject.transform.GetChild(10).GetComponent<HingeJoint2D>().motor;
		mrrs.motorSpeed = 0;
		mrrs.maxMotorTorque = 3;
		gameObject.transform.GetChild(10).GetComponent<HingeJoint2D>().motor = mrrs;
		gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor = mrr;
		gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor = mrrs;

		JointMotor2D m = gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor;
		m.motorSpeed = 0;
		m.maxMotorTorque = 3;
		gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor = m;
		JointMotor2D m1 = gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor;
		m1.motorSpeed = 0;
		m1.maxMotorTorque = 3;
		gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor = m1;

		JointMotor2D m3 = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().motor;
		JointAngleLimits2D l = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits;
		l.min = 380;
		l.max = 0;
		m3.motorSpeed = 0;
		m3.maxMotorTorque = 1.5f;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().motor = m3;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().useLimits = false;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits = l;

		JointMotor2D m4 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().motor;
		JointAngleLimits2D l1 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits;
		l1.min = 380;
		l1.max = 0;
		m4.motorSpeed = 0;
		m4.maxMotorTorque = 1.5f;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().motor = m4;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().useLimits = false;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits = l1;


		JointAngleLimits2D l2 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits;
		l2.max = 100000000;
		l2.min = -100000000;
		JointAngleLimits2D l3 = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits;
		l3.max = 100000000;
		l3.min = -100000000;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits = l2;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits = l3;
	}
	/// <summary>
	/// Clears act, then does the same full reset as StopSecondaryMotors. This also stops any
	/// secondary drive on joints 3 and 6 while acts remains true.
	/// </summary>
	public void StopPrimaryMotors()
	{
		//функция выключения заднего стиклегса
		act = false;
		JointMotor2D mrr = gameObject.transform.GetChild(7).GetComponent<HingeJoint2D>().motor;
		mrr.motorSpeed = 0;
		mrr.maxMotorTorque = 3;
		gameObject.transform.GetChild(7).GetComponent<HingeJoint2D>().motor = mrr;
		JointMotor2D mrrs = gameObject.transform.GetChild(10).GetComponent<HingeJoint2D>().motor;
		mrrs.motorSpeed = 0;
		mrrs.maxMotorTorque = 3;
		gameObject.transform.GetChild(10).GetComponent<HingeJoint2D>().motor = mrrs;
		gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor = mrr;
		gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor = mrrs;

		JointMotor2D m = gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor;
		m.motorSpeed = 0;
		m.maxMotorTorque = 3;
		gameObject.transform.GetChild(8).GetComponent<HingeJoint2D>().motor = m;
		JointMotor2D m1 = gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor;
		m1.motorSpeed = 0;
		m1.maxMotorTorque = 3;
		gameObject.transform.GetChild(9).GetComponent<HingeJoint2D>().motor = m1;

		JointMotor2D m3 = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().motor;
		JointAngleLimits2D l = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits;
		l.min = 380;
		l.max = 0;
		m3.motorSpeed = 0;
		m3.maxMotorTorque = 1.5f;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().motor = m3;
		// Here useLimits is set false only at this point, not at the method's start as in
		// StopSecondaryMotors; the final state is the same.
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().useLimits = false;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits = l;

		JointMotor2D m4 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().motor;
		JointAngleLimits2D l1 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits;
		l1.min = 380;
		l1.max = 0;
		m4.motorSpeed = 0;
		m4.maxMotorTorque = 1.5f;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().motor = m4;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().useLimits = false;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits = l1;

		// Both joints finish with limits of ±100000000, as in Start.
		JointAngleLimits2D l2 = gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits;
		l2.max = 100000000;
		l2.min = -100000000;

		JointAngleLimits2D l3 = gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits;
		l3.max = 100000000;
		l3.min = -100000000;
		gameObject.transform.GetChild(3).GetComponent<HingeJoint2D>().limits = l2;
		gameObject.transform.GetChild(6).GetComponent<HingeJoint2D>().limits = l3;
	}
	/// <summary>
	/// Only raises the flag; no joint changes until DriveSecondaryMotors is called.
	/// </summary>
	public void EnableSecondaryMotors() {
		//активация переднего стиклегса
		acts = true;
	}

	/// <summary>
	/// Only raises the flag; DrivePrimaryMotors does the motor work.
	/// </summary>
	public void EnablePrimaryMotors() { //активация заднего стиклегса
		act = true;
	}
	/// <summary>
	/// Empty; all motor changes happen in Start and the public methods.
	/// </summary>
	void Update()
	{

	}
}
