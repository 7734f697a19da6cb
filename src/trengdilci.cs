using UnityEngine;
using UnityEngine.UI;

public class trengdilci : MonoBehaviour
{

    /// <summary>
    /// Any system language other than Turkish gets the English texts. The button label is found by
    /// scene path, so renaming Canvas, ogretici or Button breaks this lookup.
    /// </summary>
    void Start()    //Oyun başlangıcında ilk çalışan fonksiyon
    {

        // Çevirilmiş metniyo eşitlediğimiz yer
        if (Application.systemLanguage == SystemLanguage.Turkish)   //Oyunun dilinin türkçe olup olmadığını kontrol eden if sorgusu
        {
            //Türkçe Diline Ayarla
            GameObject.Find("Canvas/ogretici/Button/Text").GetComponent<Text>().text = "ANLADIM";   //Anladım buttonundaki yazının değiştirilmesi
            //!!! PlayerPrefs veri çekme kodu
            if (PlayerPrefs.GetInt("kontrol", 1) == 1)  //Eğer int "kontrol"'ün değeri 1 e eşit ise aşağıdaki çalışır
            {
                // kontrol is read with default 1, so before any choice is saved the tap-to-fire
                // hint shows. A value other than 0 or 1 leaves this Text unchanged.
                GetComponent<Text>().text = "Sol taraftaki joystick'i kullanarak tankı yönlendir.Ateş etmek istediğinde parmağını ateş etmek istediğin hedefin üzerine dokundur ve kaldır parmağını kaldırdığında tank dokunduğun hedefe ateş edecektir.";
            }
            else if (PlayerPrefs.GetInt("kontrol", 1) == 0) //Eğer int "kontrol"ün değeri 0'a eşit ise aşağıdaki çalışır
            {
                GetComponent<Text>().text = "Sol taraftaki joystick'i kullanarak tankı hareket ettir.Ateş etmek için sağ taraftaki joystick ile nişan al ve ekranda herhangi bir yere veya joysticke parmağını dokunup kaldır.";    //Ateş Etme metninde değişiklik yapar
            }
        }
        else
        {
            //!!! İngilizce Diline Ayarla
            GameObject.Find("Canvas/ogretici/Button/Text").GetComponent<Text>().text = "OK";    //Anladım buttonundaki yazının değiştirilmesi
                                                                                                //!!! PlayerPrefs veri çekme kodu
            if (PlayerPrefs.GetInt("kontrol", 1) == 1)  //Eğer int "kontrol"'ün değeri 1 e eşit ise aşağıdaki çalışır
            {
                GetComponent<Text>().text = "Use the left-joystick to move your tank. Tap on target to fire.";
            }
            else if (PlayerPrefs.GetInt("kontrol", 1) == 0) //Eğer int "kontrol"ün değeri 0'a eşit ise aşağıdaki çalışır
            {
                GetComponent<Text>().text = "Use the left joystick to move your tank. Use the right joystick to aim. Tap on the right joystick to fire.";//Ateş Etme metninde değişiklik yapar
            }
        }

    }
}
