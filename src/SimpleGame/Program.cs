/*
 * Builds the game with a LOGO stage and an empty TITLE stage and queues LOGO, which LoadContent
 * then enters; Main runs the game and disposes it.
 */
using MeltaZo;

namespace Simple
{
    public static class Program
    {
        static void Main()
        {
            using (sbGame game = CreateGame()) {
                game.Run();
            }
        }

        public static sbGame CreateGame() // ステージを登録して、ロゴから始める
        {
            sbGame game = new sbGame();
            sbGame.addStage(new stgLogo("LOGO"));
            sbGame.addStage(new sbStage("TITLE")); // この版にはタイトル画面がない
            sbGame.changeStage("LOGO");
            return (game);
        }
    }
}
