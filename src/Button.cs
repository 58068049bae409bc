/*
 * Holds a button's two textures, its position, name and selected flag, and getTexture picks which
 * texture to show from that flag, so changing setIsSelected is all it takes to change how the
 * button looks.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NeonPrime
{
    public class Button
    {
        private Texture2D unSelectedTexture;
        private Texture2D selectedTexture;
        private Vector2 position;
        private string name;
        private bool isSelected;

        /// <summary>
        /// Stores each argument as given, and newIsSelected sets which texture getTexture returns
        /// first.
        /// </summary>
        public Button(Texture2D newUnSelectedTexture, Texture2D newSelectedTexture, Vector2 newPosition, string newName, bool newIsSelected)
        {
            unSelectedTexture = newUnSelectedTexture;
            selectedTexture = newSelectedTexture;
            position = newPosition;
            name = newName;
            isSelected = newIsSelected;
        }

        public string getName() { return this.name; }
        //Function to set the name of the button.
        public void setName(string newName) { this.name = newName; }

        public bool getIsSelected() { return this.isSelected; }
        //Function to set if button is selected.
        public void setIsSelected(bool newIsSelected) { this.isSelected = newIsSelected; }

        /// <summary>
        /// The choice is made again on every call, so a change to isSelected shows on the next call
        /// without rebuilding the button.
        /// </summary>
        public Texture2D getTexture()
        {
            //Check if its currently selecting.
            if (isSelected == true)
            {
                return selectedTexture;
            }//if.
            return unSelectedTexture;
        }//function.

        public Vector2 getPosition() { return this.position; }
        public void setPosition(Vector2 newPosition) { this.position = newPosition; }
    }
}
