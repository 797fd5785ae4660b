/*
 * Holds the upgradeable limits of the wheels, springs, motor and damage protection. MaxWheelCount,
 * MaxSpringCount and MotorPowerLevel raise an event only when their value actually changes. The
 * other stats are plain properties with no notification. CreateStartStateLevels supplies the
 * starting values.
 */
using System;

namespace TelteZo.CoreObjects.Players
{
    public class ComponentLevels
    {
        int _maxSpringCount;
        int _maxWheelCount;
        int _motorPowerLevel;

        public event EventHandler MaxWheelCountChanged;
        public event EventHandler WheelImageChanged;
        public event EventHandler MaxSpringCountChanged;

        public int MaxWheelCount
        {
            get { return _maxWheelCount; }
            set
            {
                // Setting the current value again raises nothing, so handlers run once per real
                // change.
                if (_maxWheelCount != value)
                {
                    _maxWheelCount = value;
                    // The ?. operator skips the call when no handler is subscribed.
                    MaxWheelCountChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public int MaxSpringCount
        {
            get { return _maxSpringCount; }
            set
            {
                if (_maxSpringCount != value)
                {
                    _maxSpringCount = value;
                    MaxSpringCountChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public float WheelGrip { get; set; }

        public float MotorTotalTorque { get; set; }

        public int MotorPowerLevel
        {
            get { return _motorPowerLevel; }
            set
            {
                if (_motorPowerLevel != value)
                {
                    _motorPowerLevel = value;
                    // A change of motor power level raises WheelImageChanged, so listeners to that
                    // event also react to motor upgrades.
                    WheelImageChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public float MaxSpringStiffness { get; set; }

        public float DamageProtection { get; set; }

        public int DamageProtectionLevel { get; set; }

        public static ComponentLevels CreateStartStateLevels()
        {
            // The initializer sets values before any handler can subscribe, so creating start
            // levels raises no events. MotorPowerLevel = 0 and DamageProtectionLevel = 0 equal the
            // defaults anyway.
            return new ComponentLevels
            {
                MaxWheelCount = 2,
                MaxSpringCount = 2,
                WheelGrip = 0.2f,
                MotorTotalTorque = 1f,
                MotorPowerLevel = 0,
                MaxSpringStiffness = 7f,
                DamageProtection = 0.04f,
                DamageProtectionLevel = 0
            };
        }
    }
}
