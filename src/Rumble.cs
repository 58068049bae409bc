using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace NeonPrime
{
    class Rumble
    {
        private int rumbleTime;
        private PlayerIndex playersPad;
        private float leftStrength;
        private float rightStrength;
        
        /*############ RUMBLE SETUP DATA ############*/
        //Function to set the initial rumble variables.
        public Rumble()
        {
           this.rumbleTime = 0;
           this.playersPad = PlayerIndex.One;
           // Full strength on both motors until it is changed.
           this.leftStrength = 1;
           this.rightStrength = 1;
        }//function.

        public void stopRumble()
        {
            // Stops vibration on the chosen pad straight away and clears any remaining time.
            GamePad.SetVibration(playersPad, 0, 0);
            rumbleTime = 0;
        }

        //Function to set the rumble strength.
        public void setRumbleStrength(float newRumbleStrength)
        {
            this.leftStrength = newRumbleStrength;
            this.rightStrength = newRumbleStrength;
        }//function.

        //Function to set the rumble strength.
        public void setLeftRumbleStrength(float newRumbleStrength)
        {
            this.leftStrength = newRumbleStrength;
        }//function.

        //Function to set the rumble strength.
        public void setRightRumbleStrength(float newRumbleStrength)
        {
            this.rightStrength = newRumbleStrength;
        }//function.

        //Function to set the rumble time.
        public void setRumbleTime(int newRumbleTime)
        {
            this.rumbleTime = newRumbleTime;
        }//function.
        
        //Function to setup which players controller to vibrate
        public void setPlayersPad(PlayerIndex newPlayersPad)
        {
            // Changing the pad while it is rumbling leaves the old pad vibrating, because only the
            // new pad gets later calls.
            this.playersPad = newPlayersPad;
        }//function.

        /*############ RUMBLE FUNCTIONS ############*/
        //Function to rumble the actual gamepad.
        public void update()
        {
            // Call this once per frame. rumbleTime counts frames, and the pad vibrates at the set
            // strengths until it reaches zero.
            if (rumbleTime > 0)
            {
                GamePad.SetVibration(playersPad, leftStrength, rightStrength);
                rumbleTime--;
            }
            else
            {
                // Once the time runs out, this sends zero vibration every frame until a new time
                // is set.
                stopRumble();
            }//if-else.
        }//function.
    }
}
