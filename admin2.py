import sys; sys.path.insert(0,'/work/tools'); from browser import *
B='http://127.0.0.1:8188'
d=new_driver()
try:
  for app in ('External','Partner'):
    d.get(B+'/%s/Admin/'%app); time.sleep(2)
    d.find_element(By.ID,'LoginName').send_keys('MASTER'); d.find_element(By.ID,'LoginPassword').send_keys('master')
    d.find_element(By.ID,'ImageButton1').click(); time.sleep(3)
    d.find_element(By.LINK_TEXT,'Title confmgr').click(); time.sleep(4)
    print(d.current_url, [f.get_attribute('src') for f in d.find_elements(By.CSS_SELECTOR,'iframe,frame')])
    show(d,1500); print([(e.get_attribute("name"), e.is_selected()) for e in d.find_elements(By.CSS_SELECTOR,"input[type=checkbox]")])
    for f in []:
        if f.is_displayed():
            d.switch_to.frame(f); show(d,1500); print([(e.get_attribute('name'), e.get_attribute('type'), e.is_selected()) for e in d.find_elements(By.CSS_SELECTOR,'input[type=checkbox]')]); d.switch_to.default_content()
    print(js_errors(d))
finally:
    d.quit()
