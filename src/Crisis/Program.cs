namespace Crisis
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes the game once Run returns on exit.
            using (var main = new Main())
            {
                main.Run();
            }
        }
    }
}
