/*
 * Holds the licensing code's user-facing error and status strings as public static fields,
 * initialised in English. The static constructor subscribes to TranslationManager.LanguageChanged,
 * and each change replaces every field with the value GetString returns for its key, passing the
 * current text along. Until the first language change after the class is first used, the fields
 * keep their English values.
 */
using System;
using System.Text;
using Isv738.Controls;

namespace Iveonik.Licensing
{
	public class Messages
	{
		public Messages()
		{
		}
		/// <summary>
		/// Section for Error, Warning and the activation dialog messages; the auto-activation
		/// messages are looked up under a different section.
		/// </summary>
		public static readonly string Section = "DesktopMessages";
		
		/// <summary>
		/// Runs once, before any static member is first read, so the subscription is in place by
		/// the time any message is used.
		/// </summary>
		static Messages()
		{			
			Messages.InitTranslater();
		}		
		public static string Error = "Error";
		public static string Warning = "Warning";
		

		public static string MessageProductNotActivated = "Product is not activated and trial period ended.";
		public static string MessageDaysToActivate = "You have {0} days to activate product\r\nAfter end date product will not work in your computer";
		public static string MessageAlreadyActivated = "Already activated";
		public static string MessagePleaseEnterValidLicense = "Please, enter valid license code.";
		public static string MessagePleaseEnterValidActivationCode = "Please, enter valid activation code.";
		public static string MessageInvalidActivationCode = "Invalid activation code!";
		public static string MessageThanksForActivation = "Thanks for activate program. Last version you can get from our portal www.portal.example";
		public static string MessageActivationDone = "Activation done.";
		public static string MessageErrorActivationChecking = "Error at activation checking. Maybe you are not administrator on this computer. Original exception text:";
		public static string NotFilledFields = "All fields should be filled";
		public static string BadLicenceCode = "License number is not valid";
		public static string BadInstallCode = "Install number is not valid";
		public static string ToManyActivations = "Can't activate current license number !\n If you didn't activate this number early - please call to tech support";
		
		public static string ActivationCodeGenerationError = "Error generating activation number";
		public static string LicenceCodeAbsentInBase = "Can't find entered license number in database";
		public static string NoInternet = "Internet is not aviable now. Please try later ";
		public static string SomeActivationError = "There was some problems with on-line activation (please try later)";

		/// <summary>
		/// Each call adds one more handler, so calling it beyond the static constructor makes every
		/// language change translate all strings again.
		/// </summary>
		public static void InitTranslater()
		{
			TranslationManager.LanguageChanged += new EventHandler(TranslationManager_LanguageChanged);
		}

		static void TranslationManager_LanguageChanged(object sender, EventArgs e)
		{
			// Keys match the field names, so renaming a field must leave its key string unchanged
			// to keep the existing translations.
			TranslateItem("Error", ref Error);
			TranslateItem("Warning", ref Warning);
			TranslateActivationDialog();
			TranslateAutoActivation();			
		}		
	
		static void TranslateActivationDialog()
		{
			TranslateItem("MessageProductNotActivated", ref MessageProductNotActivated);
			
			TranslateItem("MessageDaysToActivate", ref MessageDaysToActivate);
			TranslateItem("MessageAlreadyActivated", ref MessageAlreadyActivated);
			TranslateItem("MessagePleaseEnterValidLicense", ref MessagePleaseEnterValidLicense);
			TranslateItem("MessagePleaseEnterValidActivationCode", ref MessagePleaseEnterValidActivationCode);
			TranslateItem("MessageInvalidActivationCode", ref MessageInvalidActivationCode);
			TranslateItem("MessageThanksForActivation", ref MessageThanksForActivation);
			TranslateItem("MessageActivationDone", ref MessageActivationDone);
			TranslateItem("MessageErrorActivationChecking", ref MessageErrorActivationChecking);
		}
		
		static void TranslateAutoActivation()
		{
			// These keys belong to the activation form's section, not to Section, so they share
			// that form's translation entries.
			string section = "Iveonik.Licensing.ActivationForm";

			NotFilledFields = TranslationManager.GetString(section, "NotFilledFields", NotFilledFields);

			BadLicenceCode = TranslationManager.GetString(section, "BadLicenceCode", BadLicenceCode); 
			BadInstallCode = TranslationManager.GetString(section, "BadInstallCode", BadInstallCode);

			ToManyActivations = TranslationManager.GetString(section, "ToManyActivations", ToManyActivations);
			ActivationCodeGenerationError =
			    TranslationManager.GetString(section, "ActivationCodeGenerationError", ActivationCodeGenerationError); 

			LicenceCodeAbsentInBase = TranslationManager.GetString(section, "LicenceCodeAbsentInBase", LicenceCodeAbsentInBase);
			NoInternet = TranslationManager.GetString(section, "NoInternet", NoInternet);
			SomeActivationError = TranslationManager.GetString(section, "SomeActivationError", SomeActivationError);		
		}
		/// <summary>
		/// The ref parameter lets one helper write the looked-up value straight into the static
		/// field passed in, with that field's old value sent as the third argument.
		/// </summary>
		static void TranslateItem(string element, ref string item)
		{
			item = TranslationManager.GetString(Section, element, item);
		}
	}
}
