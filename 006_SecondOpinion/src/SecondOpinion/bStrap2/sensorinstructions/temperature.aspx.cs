/*
 * Page for temperature sensor instructions; its load handler does nothing.
 */
using System;
using SecondOpinion.bStrap;

namespace SecondOpinion.bStrap2.sensorinstructions
{
    public partial class temperature : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
