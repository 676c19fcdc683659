// The kinds of button on the main menu; mainmenu.btn picks one.
public enum Status
{
    Next, More, More_games, home, Setting, simulation_auto, simulation_manual, Start
}
