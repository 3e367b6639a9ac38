using ASCOM.DeviceInterface;
using Optec;
using Optec.Gemini;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;

namespace AltAzEngine
{
    public class CoreInstance
    {
        #region CachedData
        /// <summary>
        /// A value of zero means the step size is unknown. ErrorInSteps then reports 0 and the next
        /// derotation pass recomputes it.
        /// </summary>
        float CachedStepSize =0;
        float LastParallacticAngle;
        float LastError;
        float LastRotatorAngle;
        double CachedAltitude;
        double CachedAzimuth;
        double CachedLatitude;
        #endregion
        readonly Func<Rotator> GetRotator;
        readonly Func<ITelescopeV3> GetTelescope;
        public ITelescopeV3 Telescope => GetTelescope();
        public Rotator Rotator => GetRotator();
        readonly Thread derotationThread;
        PWData PWDataCache=new PWData();
        public CoreInstance(Func<Rotator> getRotator, Func<ITelescopeV3> getTelescope)
        {
            GetRotator = getRotator;
            GetTelescope = getTelescope;
            // The worker starts in the constructor and loops forever. As a background thread it
            // does not keep the process alive.
            derotationThread = new Thread(DerotationThreadWorker);
            derotationThread.IsBackground = true;
            derotationThread.Start();
        }
        /// <summary>
        /// The data buffer containing the history of the angle error with time tag. Time tag is seconds from the start of the rotator object.
        /// </summary>
        public Buffer ErrorBuffer { get; private set; }=new Buffer(400);
        /// <summary>
        /// This function will cause the device to run the AltAz Derotation of the rotator.
        /// </summary>
        public bool RunParallacticAngleCompensation { get; set; } = true;
        /// <summary>
        /// If set it will enable derotation even while the telescope is slewing. This will introduce some large jumps in the derotation so be careful.
        /// </summary>
        public bool CorrectForSlews { get; set; } = true;
        /// <summary>
        /// Defines the use of a PW calculation method.
        /// </summary>
        public bool UsePWCalculation { get; set; }
        /// <summary>
        /// Prog ID for the telescope connection.
        /// </summary>
        public string TelescopeProgID
        {
            get;
            set;
        }
        /// <summary>
        /// Flags the connection as using the PWI4 server.
        /// </summary>
        public bool IsPW4
        {
            get
            {
                if (Telescope != null && TelescopeProgID == "ASCOM.PWI4.Telescope")
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Gets the position of the rotator, corrected by the parallactic angle.
        /// </summary>
        public float CorrectedPosition
        {
            get
            {
                // Adding 720 before the modulo keeps the result in 0 to 360 for negative sums down
                // to -720. For example, -30 + 10 gives 340.
                return (Rotator.Position + ParallacticAngle + 720.0f) % 360.0f;
            }
        }
        /// <summary>
        /// Returns a flag indicating if the rotator is moving.
        /// </summary>
        public bool IsMoving
        {
            get
            {
                // While compensating, movement within 12 steps of error is reported as not moving,
                // so the small derotation corrections are hidden from callers.
                if (RunParallacticAngleCompensation && Math.Abs(ErrorInSteps) < 12 && Rotator.Moving)
                {
                    return false;
                }
                return Rotator.Moving;
            }
        }
        /// <summary>
        /// The offset associated with the latitude and longitude tracking.
        /// </summary>
        public float ParallacticAngle
        {
            get
            {
                // This returns the PW projection, extrapolated to now, instead of the last solved
                // value.
                if (UsePWCalculation && IsPW4)
                {
                    return (float)PWDataCache.OffsetFA;
                }
                return LastParallacticAngle;
            }
        }
        /// <summary>
        /// The target position that we are trying to achive.
        /// </summary>
        public float TargetPosition { get; private set; }
        /// <summary>
        /// The current tracking error. This is defined as the difference in angle that the rotator needs to change by to maintain the correct mechanical angle.
        /// </summary>
        public float Error => LastError;
        /// <summary>
        /// The error expressed in steps. This is a rough estimate and the derotation engine using a step size calculated as 360/rotator max steps.
        /// This is truly only an estimate as there is no way short of platetracking to measure the backlash of the chain drive.
        /// </summary>
        public float ErrorInSteps
        {
            get
            {
                if (CachedStepSize > 0)
                {
                    return Error / CachedStepSize;
                }
                else
                {
                    return 0;
                }
            }
        }
        public double Latitude => CachedLatitude;
        public double Altitude => CachedAltitude;
        public double Azimuth => CachedAzimuth;
        public float RotatorPosition => LastRotatorAngle;
        /// <summary>
        /// Moves the rotator to teh commands absolute position.
        /// </summary>
        /// <param name="position"></param>
        public void MoveAbsolute(float position)
        {
            // Wrapped to 0..360 degrees, then scaled to thousandths of a degree, the unit this call
            // receives. The 36000 offset keeps negative inputs positive.
            Rotator.MoveToRotator((int)(((position - Rotator.SkyPAOffset + 36000.0F) % 360.0F) * 1000.0F));
        }
        /// <summary>
        /// This method moves the rotator to the commanded die angle. If the device is connected to a mount the movement will track. If the
        /// device is not connected to a mount it will be moved normally.
        /// </summary>
        /// <param name="position"></param>
        public void MoveRotator (float position)
        {
            // While tracking, only the target is updated and the derotation thread performs the
            // move.
            TargetPosition = position;
            if (RotatorOKToSolvePosition())
            {
                if (RunParallacticAngleCompensation && TelescopeOKToSolveAngle()) //if in tracking mode and able to solve the track
                {
                }
                else
                {
                    MoveAbsolute(position);
                }
            }
        }
        /// <summary>
        /// Polls every 10 ms. Any exception is logged and the loop continues, so one failing device
        /// call never ends derotation.
        /// </summary>
        void DerotationThreadWorker()
        {
            Stopwatch stopWatch=new Stopwatch();
            stopWatch.Start();
            while (true)
            {
                if (RunParallacticAngleCompensation)
                {
                    try
                    {
                        if (RotatorOKToSolvePosition())
                        {
                            LastRotatorAngle = Rotator.Position;
                        }
                        if (AbleToDerotate)
                        {
                            LastParallacticAngle = SolveParallacticAngle();
                            LastError = SolverError();
                            // The time tag is seconds since the thread started. It is logged
                            // before the step size is set, so the first sample reads 0 steps.
                            ErrorBuffer.AddValue((float)(stopWatch.ElapsedMilliseconds/1000.0), ErrorInSteps);
                            if (CachedStepSize == 0)
                            {
                                // For example, 36000 max steps gives 0.01 degrees per step.
                                CachedStepSize = (float)(360.0 / Rotator.MaxPositionInSteps);
                            }
                            // Moves only when the error exceeds half a step, so a move always
                            // changes at least one step and the rotator does not hunt.
                            if (Math.Abs(LastError) > CachedStepSize * 0.5)
                            {
                                if(OkToMoveRotator())
                                {
                                    if(!CorrectForSlews)
                                    {
                                        try
                                        {
                                            if(Telescope.Slewing)
                                            {
                                                // During a slew the target is shifted by the error
                                                // rather than moving the rotator, so the image
                                                // orientation is held relative to the slewed sky.
                                                TargetPosition = (TargetPosition-LastError+720) % 360.0f;
                                            }
                                            else
                                            {
                                                float newPosition = (LastRotatorAngle + LastError + 720.0f) % 360.0f;
                                                MoveRotatorMonitor(newPosition);
                                            }
                                        } catch
                                        {
                                            throw;
                                        }
                                    }
                                    else 
                                    {
                                        float newPosition = (LastRotatorAngle + LastError + 720.0f) % 360.0f;
                                        MoveRotatorMonitor(newPosition);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (TelescopeOKToSolveAngle())
                            {
                                LastParallacticAngle = SolveParallacticAngle();
                                LastError = 0;
                                // Resetting the step size forces it to be read again once
                                // derotation becomes possible.
                                CachedStepSize = 0;
                                ErrorBuffer.AddValue((float)(stopWatch.ElapsedMilliseconds / 1000.0), LastError);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        EventLogger.LogMessage(e);
                    }
                }
                Thread.Sleep(10);
            }
        }
        void MoveRotatorMonitor(float position)
        {
            MoveAbsolute(position);
        }
        /// <summary>
        /// Solves the parallactic angle from the current latitude azumith altitue and sets the value locally.
        /// </summary>
        /// <returns>The solved parallactic angle, or zero if the telescope is not available.</returns>
        float SolveParallacticAngle()
        {
            if (TelescopeOKToSolveAngle()) //if the altitude and azumith are accesible begin the solve.
            {
                CachedAltitude = Telescope.Altitude;
                CachedAzimuth = Telescope.Azimuth;
                CachedLatitude = LatitudeGatedAccess;
                double reverseFactor = 1.0;
                if (ReverseDerotation)
                {
                    reverseFactor = -1.0;
                }
                if (UsePWCalculation && IsPW4)
                {
                    try
                    {
                        // The mount reports field angle positive counter-clockwise. It is negated
                        // so it serves as a derotation angle.
                        double angle = -1.0 * Convert.ToDouble(Telescope.CommandString("mount.field_angle_degs", false)); //Getters do not transmit until command string completes.
                        double rate = -1.0 * Convert.ToDouble(Telescope.CommandString("mount.field_angle_rate_degs_per_sec", false)); //Getters do not transmit until command string completes.
                        // The cache and its timestamp are replaced only when the mount reports a
                        // new angle, so OffsetFA keeps extrapolating from the last change.
                        if (PWDataCache.FieldAngle != angle)
                        {
                            PWDataCache = new PWData(angle, rate);
                        }
                        return (float)PWDataCache.OffsetFA; // the angle is defined as positive which is CCW when facing the scope. Derotation is defined by rotation to keep your camera in the same orientation. this means the sign needs to be flipped.
                    }
                    catch (Exception e)
                    {
                        // On failure it falls through to the geometric solution from the cached
                        // alt-az values.
                        EventLogger.LogMessage(e);
                    }
                }
                // The alt-az values are read together just above, so latitude, azimuth and
                // altitude describe one instant, except that latitude is gated.
                return (float)(reverseFactor*(AltitudeAzimuthLibrary.FindParallacticAngle(CachedLatitude, CachedAzimuth, CachedAltitude)));
            }
            else
            {
                return 0;
            }
        }
        public bool ReverseDerotation { get; set; } = false;
        public double RotationRate
        {
            get
            {
                if (TelescopeOKToSolveAngle()) //if the altitude and azumith are accesible begin the solve.
                {
                    double reverseFactor = 1.0;
                    if (ReverseDerotation)
                    {
                        reverseFactor = -1.0;
                    }
                    if (UsePWCalculation && IsPW4)
                    {
                        return reverseFactor * PWDataCache.Rate;
                    }
                    // This uses the cached values from the last solve, not a fresh read.
                    return reverseFactor * AltitudeAzimuthLibrary.RotationRate(CachedLatitude, CachedAzimuth, CachedAltitude); // the angle is defined as positive which is CCW when facing the scope. Derotation is defined by rotation to keep your camera in the same orientation. this means the sign needs to be flipped.
                }
                return 0;
            }
        }
        /// <summary>
        /// Indicates to the calling thread that all aspects of the derotation are met and that derotation is possible.
        /// </summary>
        public bool AbleToDerotate
        {
            get
            {
                return RotatorOKToSolvePosition() && TelescopeOKToSolveAngle() && RunParallacticAngleCompensation;
            }
        }
        /// <summary>
        /// Gates the telecope latitude access to once every 500 milliseconds. Telecope latitude is generally not expected to change. Most telecopes do not provide a notify
        /// on latitude change. So the best way to estimate this is to preiodicly update. 
        /// </summary>
        DateTime NextLatitudeUpdateTime = DateTime.UtcNow;
        double LatitudeGatedAccess
        {
            get
            {
                // The gate compares the full UTC date and time, so neither midnight nor a daylight
                // saving change holds the next update back.
                if (DateTime.UtcNow > NextLatitudeUpdateTime)
                {
                    try
                    {
                        // The next time is set before the read, so a failing read is not retried
                        // for 500 ms.
                        NextLatitudeUpdateTime = DateTime.UtcNow.Add(new TimeSpan(0, 0, 0, 0, 500)); //gates the update rate of hte latitude to once every 1/2 second.
                        CachedLatitude = Telescope.SiteLatitude;
                    }
                    catch
                    {
                        //when there is an error, usually from no telescope, it is appropriate to keep the latitude.
                    }
                }
                return CachedLatitude;
            }
        }
        /// <summary>
        /// Calculates the error between the current rotator position and the target position offset by the latest
        /// derotation angle.
        /// </summary>
        float SolverError()
        {
            if (RotatorOKToSolvePosition() && TelescopeOKToSolveAngle())
            {
                // Wraps the error to 0..360 and then, below, to -180..180, so the rotator always
                // takes the shorter way. For example, target 10 and current 350 give +20.
                float positiveError = (TargetPosition - (LastRotatorAngle + LastParallacticAngle) + 720.0f) % 360.0f;
                if (positiveError > 180.0)
                {
                    return positiveError - 360.0f;
                }
                return positiveError;
            }
            return 0;
        }
        /// <summary>
        /// Response test indicating the system is free to monitor state and adjust the rotator accordingl.
        /// </summary>
        bool OkToMoveRotator()
        {
            return RotatorReadyToMove() && TelescopeOKToSolveAngle();
        }
        /// <summary>
        /// Tests the connectivity of the telescope driver.
        /// </summary>
        bool TelescopeOKToSolveAngle()
        {
            try
            {
                if (Telescope != null? Telescope.Connected: false)
                {
                    return true;
                }
            }
            catch(Exception e)
            {
                EventLogger.LogMessage(e);
            }
            return false;
        }
        /// <summary>
        /// Tests the connectivity of the Rotator and returns a flag indicating the current state of the driver.
        /// </summary>
        bool RotatorOKToSolvePosition()
        {
            try
            {
                // Connected is polled at most every 250 ms through the gate below. Between polls
                // the previous result is returned.
                if (Rotator != null? LastRotatorConnected : false)
                {
                    return true;
                }
            }
            catch(Exception e)
            {
                EventLogger.LogMessage(e);
            }
            return false;
        }
        bool RotatorConnected = false;
        DateTime NextRotatorUpdateTime = DateTime.UtcNow;
        bool LastRotatorConnected
        {
            get
            {
                // On failure the state stays disconnected until the next 250 ms window.
                if (DateTime.UtcNow > NextRotatorUpdateTime) //gate the application of Rotator.Connected to once in 250ms. This lows the start of execution for Derotator.
                {
                    try
                    {
                        NextRotatorUpdateTime = DateTime.UtcNow.Add(new TimeSpan(0, 0, 0, 0, 250));
                        RotatorConnected = Rotator.Connected;
                    }
                    catch
                    {
                        RotatorConnected = false;
                    }
                }
                return RotatorConnected;
            }
        }
        /// <summary>
        /// Incidates that the rotator is ready to be moved and it is safe for the derotation engine to adjust the rotator position.
        /// </summary>
        bool RotatorReadyToMove()
        {
            try
            {
                if (RotatorOKToSolvePosition() ? !Rotator.Moving : false)
                    {
                        return true;
                    }
            }
            catch (Exception e)
            {
                EventLogger.LogMessage(e);
            }
            return false;
        }
    }
    /// <summary>
    /// Transient object used to wrap the the ASCOM external data access for the derotation engine. This is only required if
    /// the PW not ASCOM mount control is being used.
    /// </summary>
    class PWData
    {
        internal DateTime DataTime { get; private set; }
        internal double FieldAngle { get; private set; }
        internal double Rate { get; private set; }
        /// <summary>
        /// Linear projection: with angle 10, a rate of 0.01 deg/s and 30 s elapsed, this gives
        /// 10.3.
        /// </summary>
        internal double OffsetFA => FieldAngle + Rate * (DateTime.Now - DataTime).TotalSeconds; //this calculates the values and assumes the rate can be applied to project a prospective offset.
        /// <summary>
        /// Creates a packet of the field angle data read from the mount. Data is then made accesible to the calling thread via the getters.
        /// </summary>
        /// <param name="fieldAngle"></param>
        /// <param name="rate"></param>
        internal PWData (double fieldAngle, double rate)
        {
            FieldAngle = fieldAngle;
            Rate = rate;
            DataTime = DateTime.Now;
        }
        /// <summary>
        /// The default instance has angle 0 and rate 0, so OffsetFA is 0 until the first read.
        /// </summary>
        internal PWData()
        {
        }
    }
}
