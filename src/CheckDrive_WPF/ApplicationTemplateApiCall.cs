using System.Windows;
using System.Xml.Linq;
using AbApi;

namespace CheckDrive_WPF
{
   internal class ApplicationTemplateApiCall : AbApiCall
   {
      protected override void HandleCommands()
      {
         // Only ChangeApiKeyTo is handled here; every command is still passed to the base
         // afterwards.
         foreach( var e in Commands )
         {
            // If the user wants to change the API key 
            if( e.Name == "ChangeApiKeyTo" )
            {
               HandleElementChangeApiKeyTo( e );
            }
         }
         base.HandleCommands();
      }

      protected virtual void HandleElementChangeApiKeyTo( XElement xml )
      {
         // Only a present, non-blank value is acted on; anything else is ignored.
         if( ( xml != null ) && ( !string.IsNullOrWhiteSpace( xml.Value ) ) )
         {
            AbSettings.G.log( "Replacing key " );

         AbSettings.G.log( "Key replaced with " );
         }
      }

      public override void AddDefaultCallParameters()
      {
         base.AddDefaultCallParameters();
         // Sends the application title with every call under this parameter name.
         data.Add( "strangeKey", AbSettings.G.S.ApplicationTitle );
      }

      /// <summary>
      /// Empty override, so update notices from the service are ignored.
      /// </summary>
      protected override void HandleElementUpdateAvailableAt( XElement xml )
      {
         // Stop updating - If your application do not have updates on the Internet
      }
   }
}
