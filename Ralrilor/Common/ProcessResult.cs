namespace Ralrilor.Common
{
	/// <summary>
	/// Результаты операций - просто сообщения об ошибках.
	/// </summary>
	public class ProcessResult
	{
		/// <summary>
		/// Признак, была ли операция успешной
		/// </summary>
		public readonly bool Sucessfully;
		public readonly LocalizableMessage Message;

		/// <summary>
		/// Leaves Sucessfully false and Message null.
		/// </summary>
		public ProcessResult()
		{
		}

		public ProcessResult(LocalizableMessage message, bool sucessfully)
		{
			Message = message;
			Sucessfully = sucessfully;
		}
	}
}
