/*
 * Credits screen whose only action returns to the previous window.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CreditsWindow : GenericWindow {

    public void BackButton() {
        OnPreviousWindow();
    }
}
